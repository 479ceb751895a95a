/*
 * Turns an observable factory into a visual task with a tracked state, an optional timeout and
 * cleanup. Reading EndObservable moves the state to StandBy and builds a chain that marks Playing
 * on subscribe, EndSuccessfuly on completion, Aborted on error and Timeouted when the timeout
 * fires, and each of these ending paths then calls Dispose. The active skill current at
 * construction is held weakly and passed along with state-change logs. Timeout listeners go
 * through _timeoutSubject and are released by Dispose together with the other subscriptions.
 */
using Assets.BattleStage.Scripts.Utils;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Utils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UniRx;

namespace BattleStage.Scripts.View.VisualTask
{
    /// <summary>
    /// IObservable<Unit>をIVisualTask化するラッパー
    /// </summary>
    [DebuggerDisplay("{Dump()}")]
    public class ObservableWrapper : IVisualTask
    {
        private readonly Func<IObservable<Unit>> _observableFunc;
        /// <summary>
        /// Held weakly so the task does not keep the skill alive; it yields null when no skill
        /// situation was current or once the skill is collected.
        /// </summary>
        private WeakReference<ActiveSkill> _originSkill;
        private bool _detailLog = false;

        private TaskState _state = TaskState.Pending;

        /// <summary>
        /// Publishes the TimeoutException to callbacks passed to SetTimeout; disposed with the
        /// wrapper.
        /// </summary>
        private Subject<Exception> _timeoutSubject = new Subject<Exception>();

        private CompositeDisposable _disposables = new CompositeDisposable();

        public ObservableWrapper(string name, Func<IObservable<Unit>> observableFunc, float? maxSeconds = null)
        {
            Name = name;
            _observableFunc = observableFunc;
            TimeoutSeconds = maxSeconds;
            _originSkill = new WeakReference<ActiveSkill>(GetCurrentSkill());
        }

        /// <summary>
        /// The observable is captured in a lambda, so every chain built by EndObservable wraps this
        /// same instance rather than a fresh one.
        /// </summary>
        public ObservableWrapper(string name, IObservable<Unit> observable, float? maxSeconds = null) :
            this(name, () => observable, maxSeconds)
        {
        }

        public string Name { get; private set; }

        public float? TimeoutSeconds { get; private set; }

        /// <summary>
        /// The value is in seconds. Allowed only in Pending or StandBy,
        /// because EndObservable reads it when building the chain.
        /// </summary>
        public void SetTimeout(float seconds, Action<Exception> callback)
        {
            if (State != TaskState.Pending && State != TaskState.StandBy)
            {
                throw new InvalidOperationException("Cannot set timeout after Playing.");
            }
            // A timeout set in StandBy affects only chains built by later reads of EndObservable,
            // not one already returned.
            TimeoutSeconds = seconds;
            if (callback != null)
            {
                // Added to _disposables so Dispose ends the callback's subscription.
                _timeoutSubject.Subscribe(callback).AddTo(_disposables);
            }
        }

        /// <summary>
        /// タイムアウトして失敗したか
        /// </summary>
        public IObservable<Exception> TimeoutObservable
        {
            get
            {
                return _timeoutSubject;
            }
        }

        private static ActiveSkill GetCurrentSkill()
        {
            ActiveSkillSituation skillSituation;
            if (TurnSituation.TryGetCurrentSkillSituation(out skillSituation))
            {
                return skillSituation.ActiveSkill;
            }
            return null;
        }

        /// <summary>
        /// 現在のタスクの状態
        /// </summary>
        public TaskState State
        {
            get
            {
                return _state;
            }
            protected set
            {
                // Equal values return early, so logging happens only on a real change.
                if (_state == value) return;
                _state = value;
                BattleLogger.Log.When(() => _detailLog).Info(() => "アニメーション-" + Dump(), _originSkill.GetTarget());
            }
        }

        public void Dispose()
        {
            // Once _disposables is disposed a second call does nothing, which lets each ending
            // path call Dispose.
            if (_disposables.IsDisposed) return;
            // Only StandBy and Playing become Aborted; a finished, timed-out or Pending task keeps
            // its state.
            if (State == TaskState.StandBy || State == TaskState.Playing)
            {
                State = TaskState.Aborted;
            }
            _timeoutSubject.Dispose();
            _disposables.Dispose();
        }

        private void OnComplete()
        {
            // Keeps Timeouted from being replaced by success if completion follows a timeout.
            if (State != TaskState.Timeouted)
            {
                State = TaskState.EndSuccessfuly;
            }
            Dispose();
        }


        private void OnError(Exception ex)
        {
            State = TaskState.Aborted;
            BattleLogger.Log.Exception(ex);
            Dispose();
        }

        private void OnTimeout(Exception exception)
        {
            // State is set first, then listeners are told, then Dispose runs; Dispose disposes
            // _timeoutSubject, so the notification must come before it.
            State = TaskState.Timeouted;
            _timeoutSubject.OnNext(exception);
            Dispose();
        }

        /// <summary>
        /// Task終了時の処理
        /// </summary>
        /// <value>The end observable.</value>
        public IObservable<Unit> EndObservable
        {
            get
            {
                // Set on every read, even if the returned chain is never subscribed.
                State = TaskState.StandBy;
                IObservable<Unit> source = _observableFunc()
                    .DoOnSubscribe(() => State = TaskState.Playing)
                    .DoOnError(OnError)
                    .DoOnCompleted(OnComplete);

                // The timeout covers the whole chain built above; Catch turns a TimeoutException
                // into one Unit and completion, so subscribers see a normal end and learn of the
                // timeout only through TimeoutObservable or the SetTimeout callback, while other
                // errors pass Catch to the outer DoOnError.
                if (TimeoutSeconds.HasValue)
                {
                    source = source
                        .Timeout(TimeSpan.FromSeconds(TimeoutSeconds.Value))
                        .Catch<Unit, TimeoutException>(ex =>
                        {
                            OnTimeout(ex);
                            return Observable.ReturnUnit();
                        })
                        .DoOnError(OnError);
                }

                return source;
            }
        }

        public IEnumerable<IVisualTask> Flatten(bool recursive)
        {
            // A wrapper is a leaf: Flatten returns only itself, whatever recursive says.
            return new[] { this };
        }

        public string Dump()
        {
            // ToString is not overridden here, so this gives the full type name, which the
            // debugger display and the state log also show.
            return ToString();
        }
    }
}
