/*
 * Drives a scripted tutorial battle on top of the shared BattleController: it freezes and resumes
 * battle time, exposes battle events as observables for tutorial steps, and hands out preset
 * per-unit tick lists wave by wave. Initialize must run after BattleController.Instance exists and
 * before steps subscribe to the event fields, which stay null until then. PlayerTimelines and
 * EnemyTimelines must be set before lanes request timelines. CurrentWave, advanced by EndWave,
 * selects which wave's stack is popped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Events;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Tutorial
{
    public class TutorialBattleController
    {
        /// <summary>
        /// Records whether the tutorial last froze or resumed the battle; the focus listener in
        /// Initialize reads it.
        /// </summary>
        enum BattleState
        {
            Playing,
            Frozen,
        }

        private static TutorialBattleController _instance = null;

        public TutorialBattleController() {
            _instance = this;
        }

        public static TutorialBattleController Instance
        {
            // Returns the last constructed controller; with none yet, it builds one, whose
            // constructor stores itself, so later calls get that same object.
            get { return _instance ?? new TutorialBattleController(); }
        }

        private BattleController _battleController => BattleController.Instance;

        /// <summary>
        /// Fires on each EndWave call, after CurrentWave has been incremented.
        /// </summary>
        private ISubject<Unit> _onWaveEnd = new Subject<Unit>();

        /// <summary>
        /// Starts Frozen, so focus changes do not resume the battle before the tutorial first calls
        /// ResumeBattle.
        /// </summary>
        private BattleState _battleState = BattleState.Frozen;

        public IObservable<Unit> OnWaveEnd => _onWaveEnd;

        public IObservable<Event_FlytextVisible> OnFlytext;
        public IObservable<Event_TurnBegin> OnTurnStart;
        public IObservable<Event_BeforeTurnEnd> OnTurnEnd;
        public IObservable<Unit> OnBattleEnd;
        public IObservable<Event_OracleAssistGaugeFull> OnOracleAssistAvailable;

        public Camera GameCamera => _battleController.GameCamera;
        public Camera UICamera => _battleController.UICamera;

        public GameObject BattleSpeedToggle => _battleController.UIView.GetBattleSpeedToggle().gameObject;
        public GameObject BattleAutoToggle => _battleController.UIView.GetBattleAutoToggle().gameObject;

        /// <summary>
        /// One stack per wave; each stack holds one tick list per unit, and each list is removed
        /// when a lane takes it.
        /// </summary>
        public List<System.Collections.Generic.Stack<List<float>>> PlayerTimelines;
        public List<Stack<List<float>>> EnemyTimelines;

        // The voice to be played when the oracle assist is available during the tutorial.
        public AudioClip OracleAssistVoice;

        public int CurrentWave = 0;

        public void Initialize() {
            // On regaining focus while the tutorial has the battle playing, time scale is set back
            // to 1; while Frozen, focus changes leave the battle paused.
            IDisposable pauseListener = MainThreadDispatcher.OnApplicationFocusAsObservable()
                .Where(_ => _battleState == BattleState.Playing)
                .Subscribe(
                    _ => { this.ResumeBattle();},
                    Debug.LogException
                );
            this.OnTurnEnd = EventCenter.Observable<Event_BeforeTurnEnd>();
            this.OnTurnStart = EventCenter.Observable<Event_TurnBegin>();
            this.OnFlytext = EventCenter.Observable<Event_FlytextVisible>();

            // After BattleEnd and the win animation chain, the 100 ms unscaled interval keeps
            // calling ResumeBattle until CombineLatest has a value from both; First then ends the
            // interval, the tap-wait animation plays, and the focus listener is disposed.
            this.OnBattleEnd = _battleController.BattleEnd
                .SelectMany(_ => _battleController.UIView.GetWinAnimationChain())
                .CombineLatest(Observable.Interval(TimeSpan.FromMilliseconds(100), Scheduler.MainThreadIgnoreTimeScale)
                    .Do(_ => ResumeBattle()),
                    (_val1, _val2) => Unit.Default
                )
                .First()
                .SelectMany(_ => _battleController.UIView.PlayTapWaitAnimation())
                .Do(_ => pauseListener.Dispose());

            this.OnOracleAssistAvailable = EventCenter.Observable<Event_OracleAssistGaugeFull>();

            // Reset so timeline requests start from wave 0's stacks.
            this.CurrentWave = 0;

            // disable initial auto skill
            _battleController.BattleOptionModel.EnableAuto.Property.Value = false;
            // disable enemy auto skill
            SetEnemyAutoSkill(false);
        }

        public void FreezeBattle() {
            _battleState = BattleState.Frozen;
            // Time scale 0 halts the battle; the Frozen state stops the focus listener from
            // undoing it.
            _battleController.BattleOptionModel.Speed.SetTimeScale(0f);
        }

        public void ResumeBattle() {
            _battleState = BattleState.Playing;
            _battleController.BattleOptionModel.Speed.SetTimeScale(1f);
        }

        public void SetEnemyAutoSkill(bool enable) {
            _battleController.BattleOptionModel.EnableEnemyAuto = enable;
        }

        public void TargetEnemy(int index) {
            var enemyParty = _battleController.EnemyPartyController;
            var unit = enemyParty.GetBattleUnit(index);
            // The index is passed to GetBattleUnit as given; no range check is done here.
            enemyParty.UpdateFocusTargetDiscrete(unit);
        }

        public List<float> GetNextPlayerUnitTimeline() {
            return GetNextUnitTimeline(PlayerTimelines);
        }

        public List<float> GetNextEnemyUnitTimeline() {
            return GetNextUnitTimeline(EnemyTimelines);
        }

        public void EndWave() {
            // Incremented before notifying, so subscribers and later timeline requests already see
            // the new wave.
            CurrentWave += 1;
            _onWaveEnd.OnNext(Unit.Default);
        }

        /// <summary>
        /// Returns a fresh empty list instead of throwing when the wave is past the end or its
        /// stack is exhausted; for example, CurrentWave 1 with one wave configured logs and returns
        /// an empty list.
        /// </summary>
        private List<float> GetNextUnitTimeline(List<Stack<List<float>>> timelines) {
            if (CurrentWave >= timelines.Count) {
                Debug.Log("No more timeline data found");
                return new List<float>{};
            }

            var timeline = timelines[CurrentWave];

            if (timeline.Count == 0) {
                Debug.Log("No more timeline data found");
                return new List<float>{};
            }

            // Pop removes the list, so each unit's list is handed out once, top of the stack
            // first.
            return timeline.Pop();
        }
    }
}
