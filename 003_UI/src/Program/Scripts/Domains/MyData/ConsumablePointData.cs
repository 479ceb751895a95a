/*
 * Caches the player's AP and BP models as reactive properties and runs the timers that advance
 * them between server fetches. The constructor calls CountDownTime, which subscribes to the cached
 * values. AP is increased locally one point per recovery period until it reaches its maximum. Each
 * BP update restarts a countdown that publishes the seconds left to BpCountDownObservable and
 * fetches BP again at each recovery time. The Reflesh and Recovery methods dispose the running
 * timer before fetching, so the new value alone decides the next timer.
 */
using System;
using Program.Scripts.Domains.GameUser;
using UI.Scripts.SubPage;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;

namespace Program.Scripts.Domains.MyData
{
    public sealed class ConsumablePointData
    {
        private readonly ReactiveProperty<APModel> _apModel;
        private readonly ReactiveProperty<BPModel> _bpModel;
        /// <summary>
        /// The BP countdown is driven by this property, not by _bpModel, so the error path can
        /// force a restart with SetValueAndForceNotify even when the value is unchanged.
        /// </summary>
        private readonly ReactiveProperty<BPModel> _bpModelUpdateObservable;
        /// <summary>
        /// Emits the seconds left until the next BP recovery, or 0 after a failed refetch.
        /// </summary>
        private ISubject<int> _bpCountDownObservable = new Subject<int>();
        IDisposable _timerDisposableAP;
        IDisposable _timerDisposableBP;

        private static readonly ConsumablePointData _singleInstance = new ConsumablePointData();

        private ConsumablePointData()
        {
            _apModel = new ReactiveProperty<APModel>();
            _bpModel = new ReactiveProperty<BPModel>();
            _bpModelUpdateObservable = new ReactiveProperty<BPModel>();
            // Runs after the properties exist, because it subscribes to them.
            CountDownTime();
        }

        public static ConsumablePointData Instance => _singleInstance;

        public IReadOnlyReactiveProperty<APModel> ApModel => _apModel;

        public IObservable<Unit> RefleshAPModel()
        {
            // A pending AP tick is stopped so it cannot overwrite the fetched value; the new value
            // starts a fresh timer through the ApModel subscription.
            if (_timerDisposableAP != null)
            {
                _timerDisposableAP.Dispose();
            }
            return GameUserRepository.Instance.GetAP()
                .Do(a =>
                {
                    _apModel.Value = a;
                })
                .AsUnitObservable();
        }
        
        public IObservable<Unit> RecoveryAPModel(RecoveryType type) 
        {
            if (_timerDisposableAP != null)
            {
                _timerDisposableAP.Dispose();
            }
            return GameUserRepository.Instance.UpdateAP(type)
                .Do(a =>
                {
                    _apModel.Value = a;
                })
                .AsUnitObservable();
        }


        public IReadOnlyReactiveProperty<BPModel> BpModel => _bpModel;
        public IObservable<int> BpCountDownObservable => _bpCountDownObservable;

        /// <summary>
        /// Both properties get the fetched model: _bpModel for readers and the update property to
        /// restart the countdown.
        /// </summary>
        public IObservable<Unit> RefleshBPModel()
        {
            if (_timerDisposableBP != null)
            {
                _timerDisposableBP.Dispose();
            }

            return GameUserRepository.Instance.GetBP()
                .Do(model =>
                {
                    _bpModel.Value = model;
                    _bpModelUpdateObservable.Value = model;
                })
                .AsUnitObservable();
        }

        public IObservable<Unit> RecoveryBPModel(string type)
        {
            if (_timerDisposableBP != null)
            {
                _timerDisposableBP.Dispose();
            }

            return GameUserRepository.Instance.UpdateBP(type)
                .Do(model =>
                {
                     _bpModel.Value = model;
                     _bpModelUpdateObservable.Value = model;
                })
                .AsUnitObservable();
        }

        /// <summary>
        /// Both refreshes run together, and the result completes after both have completed.
        /// </summary>
        public IObservable<Unit> RefleshApAndBp()
        {
            return Observable.WhenAll(RefleshAPModel(), RefleshBPModel());    
        }

        private void CountDownTime()
        {
            ApModel
                .Where(x => x != null)
                .Subscribe(apModel =>
                    {
                        // At or above maximum AP, no timer is started.
                        if (apModel.AP >= apModel.MaxAP)
                        {
                            return;
                        }

                        if (_timerDisposableAP != null)
                        {
                            _timerDisposableAP.Dispose();
                        }

                        // The handler disposes its own subscription, so only the first firing of
                        // the repeated timer counts; the new model it stores triggers this
                        // subscriber again. For AP 3/5 with 40 recovery seconds, AP becomes 4
                        // after 40 s, and the next timer uses AP_RECOVEY_INTERVAL until AP is 5.
                        _timerDisposableAP = Observable
                            .Repeat(Observable.Timer(TimeSpan.FromSeconds(apModel.RecoverySeconds)))
                        .Subscribe(x =>
                        {
                            _timerDisposableAP.Dispose();
                            _apModel.Value = new APModel(
                                apModel.AP + 1,
                                apModel.MaxAP,
                                APModel.AP_RECOVEY_INTERVAL
                            );
                        });
                    }
                );

            // Starts as an empty disposable so the first Dispose call in the BP subscriber has an
            // object to act on.
            _timerDisposableBP = Disposable.Empty;
            _bpModelUpdateObservable
            .Where(x => x != null)
            .Subscribe(model =>
            {
                // Any countdown from an earlier model is stopped before deciding whether a new one
                // is needed.
                _timerDisposableBP.Dispose();
                if (model.BP >= model.MaxBP)
                {
                    return;
                }
                // StartWith makes the first tick immediate instead of after one second.
                var everySecond = TimeHandler.RepeatTimer(TimeSpan.FromSeconds(1))
                    .StartWith(0);
                // A zero or negative value, as stored by the error path, falls back to the
                // standard BP interval.
                var recoverySecond = model.RecoverySeconds > 0 ? model.RecoverySeconds : BPModel.BP_RECOVEY_INTERVAL;
                // RepeatTimer is given recoverySecond as its first argument and
                // BP_RECOVEY_INTERVAL as its second.
                var recoveryTimes = TimeHandler.RepeatTimer(TimeSpan.FromSeconds(recoverySecond),
                            TimeSpan.FromSeconds(BPModel.BP_RECOVEY_INTERVAL)
                        ).Do(time => {
                            // At each recovery time BP is fetched again. A successful fetch
                            // updates the update property, which reruns this subscriber and
                            // replaces the whole countdown.
                            RefleshBPModel()
                                .Subscribe(
                                    _ => {},
                                    ex => {
                                        // If the refresh fails, the cached BP is kept with zero
                                        // recovery seconds, the countdown shows 0 and the timer
                                        // starts again.
                                        _bpModel.Value = new BPModel(
                                            _bpModel.Value.BP,
                                            _bpModel.Value.MaxBP,
                                            0
                                        );
                                        _bpModelUpdateObservable.SetValueAndForceNotify(_bpModel.Value);
                                        _bpCountDownObservable.OnNext(0);
                                    }
                                );
                            // This check reads the cached BP as it is at this moment, which may be
                            // before the fetch above has returned.
                            if (_bpModel.Value.BP >= _bpModel.Value.MaxBP)
                            {
                                _timerDisposableBP.Dispose();
                            }
                        })
                       .StartWith(0)
                       .Select(time => DateTime.Now);

                // Each tick is combined with the latest start time, and the remaining seconds are
                // RecoverySeconds minus the elapsed time, rounded and kept at zero or more. With
                // 300 recovery seconds and 12.4 s elapsed the result is 288. While the elapsed
                // time still rounds to 0, the result is 0.
                _timerDisposableBP = everySecond
                    .CombineLatest(recoveryTimes, (tick, recoveryTime) => recoveryTime)
                    .Select(
                        startTime => {
                            TimeSpan timeSpan = DateTime.Now - startTime;
                            int result = (int)(Mathf.RoundToInt((float)timeSpan.TotalSeconds) <= 0 ?
                                0 :
                                Math.Max(Math.Round(_bpModel.Value.RecoverySeconds - timeSpan.TotalSeconds), 0)
                            );
                            return result;
                        }
                    )
                    .Subscribe( _bpCountDownObservable );
            });
        }
    }
}
