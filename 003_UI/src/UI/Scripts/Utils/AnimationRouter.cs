/*
 * A single shared hub of UniRx subjects that relays eleven named signals between the code that
 * raises them and the code that reacts. Each signal is one Subject<Unit> exposed twice: as an
 * IObserver for the raising side and as an IObservable for the listening side. Calling OnNext on
 * an observer property calls every current subscriber of the matching observable synchronously.
 * Plain subjects keep no history, so a subscriber added later misses earlier signals. Access goes
 * through GetInstance, and the private constructor prevents other instances.
 */
using UI.Scripts.Interfaces.Battle;
using UniRx;


namespace UI.Scripts.Utils
{
    //　アニメーションルーティング
    public sealed class AnimationRouter: IAnimationStarter, IAnimationRegister
    {
        /// <summary>
        /// Private, so the static field below holds the only instance.
        /// </summary>
        private AnimationRouter() { }
        
        public static AnimationRouter GetInstance()
        {
            return _singleInstance;
        }

        /// <summary>
        /// Initialized before any static member reads it, so GetInstance never returns null.
        /// </summary>
        private static readonly AnimationRouter _singleInstance = new AnimationRouter();

        /// <summary>
        /// Each subject carries one signal; the paired properties below return this same instance
        /// typed as each interface.
        /// </summary>
        private readonly Subject<Unit> _appearanceBattlePveNormal = new Subject<Unit>();
        private readonly Subject<Unit> _appearanceBattlePvpNormal = new Subject<Unit>();
        private readonly Subject<Unit> _appearanceBattleUnitStatus = new Subject<Unit>();
        private readonly Subject<Unit> _appearanceTimeline = new Subject<Unit>();
        private readonly Subject<Unit> _appearanceTimelineThumbnail = new Subject<Unit>();
        private readonly Subject<Unit> _hideBattleUnitStatus = new Subject<Unit>();
        private readonly Subject<Unit> _hideTimelineThumbnail = new Subject<Unit>();
        private readonly Subject<Unit> _hideTimeline = new Subject<Unit>();
        private readonly Subject<Unit> _updateWave = new Subject<Unit>();
        private readonly Subject<Unit> _beforeBossWave = new Subject<Unit>();
        private readonly Subject<Unit> _BattleUiOut = new Subject<Unit>();

        /// <summary>
        /// Raise a signal by calling OnNext here; calling OnCompleted or OnError through one of
        /// these ends that signal for current and later subscribers.
        /// </summary>
        public IObserver<Unit> AppearanceBattlePveNormalObserver { get { return _appearanceBattlePveNormal; } }
        public IObserver<Unit> AppearanceBattlePvpNormalObserver { get { return _appearanceBattlePvpNormal; } }
        public IObserver<Unit> AppearanceBattleUnitStatusObserver { get { return _appearanceBattleUnitStatus; } }
        public IObserver<Unit> AppearanceTimelineObserver { get { return _appearanceTimeline; } }
        public IObserver<Unit> AppearanceTimelineThumbnailObserver { get { return _appearanceTimelineThumbnail; } }
        public IObserver<Unit> HideBattleUnitStatusObserver { get { return _hideBattleUnitStatus; } }
        public IObserver<Unit> HideTimelineThumbnailObserver { get { return _hideTimelineThumbnail; } }
        public IObserver<Unit> HideTimelineObserver { get { return _hideTimeline; } }
        public IObserver<Unit> UpdateWaveObserver { get { return _updateWave; } }
        public IObserver<Unit> BeforeBossWaveObserver { get { return _beforeBossWave; } } 
        public IObserver<Unit> BattleUiOutObserver { get { return _BattleUiOut; } }

		/// <summary>
		/// Subscribe here to react; since a subject does not replay, subscribe before the matching
		/// observer fires.
		/// </summary>
		public IObservable<Unit> AppearanceBattlePveNormalAsObservable { get { return _appearanceBattlePveNormal; } }
        public IObservable<Unit> AppearanceBattlePvpNormalAsObservable { get { return _appearanceBattlePvpNormal; } }
        public IObservable<Unit> AppearanceBattleUnitStatusAsObservable { get { return _appearanceBattleUnitStatus; } }
        public IObservable<Unit> AppearanceTimelineAsObservable { get { return _appearanceTimeline; } }
        public IObservable<Unit> AppearanceTimelineThumbnailAsObservable { get { return _appearanceTimelineThumbnail; } }
        public IObservable<Unit> HideBattleUnitStatusAsObservable { get { return _hideBattleUnitStatus; } }
        public IObservable<Unit> HideTimelineThumbnailAsObservable { get { return _hideTimelineThumbnail; } }
        public IObservable<Unit> HideTimelineAsObservable { get { return _hideTimeline; } }
        public IObservable<Unit> UpdateWaveAsObservable { get { return _updateWave; } }
        /// <summary>
        /// These two names lack the As of the others but return the same subjects as
        /// BeforeBossWaveObserver and BattleUiOutObserver.
        /// </summary>
        public IObservable<Unit> BeforeBossWaveObservable { get { return _beforeBossWave; } }
        public IObservable<Unit> BattleUiOutObservable { get { return _BattleUiOut; } }
    }
}
