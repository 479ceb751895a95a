/*
 * Sets up and owns one battle scene. Initialize builds the quest or arena progress record that
 * fits the battle type and resets shared battle state. It then creates the wave controller,
 * instantiates the PvP or PvE UI, and wires input, timeline, messages, options and music to that
 * UI. Other code reaches the parties, cameras, dictionaries and UI through the singleton instance.
 * Most members rely on the wave controller and UI view that Initialize creates, so they work only
 * after it has run. Win and loss signals from the wave controller drive the UI result process, and
 * BattleEnd records which character portrait the result should show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers;
using BattleStage.Scripts.Effect;
using BattleStage.Scripts.Sound;
using BattleStage.Scripts.View;
using Program.Scripts.Domains.Battle;
using UI.Scripts.Page;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Controller
{
    /// <summary>
    /// ModelRoot and ExtraStateDictionary are required on this object because the lazy getters
    /// below fall back to GetComponent for them.
    /// </summary>
    [RequireComponent(typeof(ModelRoot))]
    [RequireComponent(typeof(ExtraStateDictionary))]
    public class BattleController : SingletonMonoBehaviour<BattleController>
    {
        public readonly Subject<Unit> BattleStart = new Subject<Unit>();

        /// <summary>
        /// The bool is the win flag; the subscription in Initialize uses it to pick the result
        /// portrait.
        /// </summary>
        public readonly Subject<bool> BattleEnd = new Subject<bool>();

        /// <summary>
        /// A plain subject holds no current value, which is why TurnCount prefixes 1 for each
        /// subscriber.
        /// </summary>
        private readonly Subject<int> _turnCountSubject = new Subject<int>();

        private ProgressQuestBattleData _questBattleData;

        private ProgressArenaBattleData _arenaBattleData;

        private WaveController _waveController;

        public ProgressQuestBattleData QuestBattleData
        {
            get { return _questBattleData; }
        }

        public ProgressArenaBattleData ArenaBattleData
        {
            get { return _arenaBattleData; }
        }

        public BattleType Type { get; private set; }

        public UniRx.IObservable<int> TurnCount
        {
            // A subscriber first receives 1, then only the turns passed to UpdateTurnCount after
            // it subscribed, not the latest earlier one.
            get { return _turnCountSubject.StartWith(1); }
        }

        public void UpdateTurnCount(int currentTurn)
        {
            _turnCountSubject.OnNext(currentTurn);
        }

        public int RemainTime
        {
            // Elapsed time is truncated to whole seconds: 125.7 s after BattleStartTime gives 600
            // - 125 = 475, and the result goes negative once the limit has passed.
            get { return PVP_LIMIT_BATTLE_TIME - (int) (Time.time - ModelRoot.Director.BattleStartTime); }
        }

        public bool IsTimeUp
        {
            get
            {
                if (Type != BattleType.PvP)
                    return false;

                // CurrentTurn must also be above 0, so the limit only counts once a turn has
                // begun.
                return RemainTime <= 0 && ModelRoot.Director.CurrentTurn > 0;
            }
        }

        /// <summary>
        /// PvP time limit in seconds.
        /// </summary>
        public const int PVP_LIMIT_BATTLE_TIME = 600; //10分

        [SerializeField] private PartyController _playerPartyController;

        public PartyController PlayerPartyController
        {
            get { return _playerPartyController; }
        }

        [SerializeField] private PartyController _enemyPartyController;

        public PartyController EnemyPartyController
        {
            get { return _enemyPartyController; }
        }

        [SerializeField] private InputController _inputController;

        public InputController InputController
        {
            get { return _inputController; }
        }

        [SerializeField] private BattleTimelineViewModel _battleTimelineViewModel;

        public BattleTimelineViewModel BattleTimelineViewModel
        {
            get { return _battleTimelineViewModel; }
        }

        [SerializeField] private BattlePveNormal _pveUIPrefab;

        [SerializeField] private BattlePvpNormal _pvpUIPrefab;

        [SerializeField] private BattleEffectLayerController _effectLayerController;

        public BattleEffectLayerController EffectLayerController
        {
            get { return _effectLayerController; }
        }

        [SerializeField] private ExtraStateDictionary _extraStateDictionary;

        public ExtraStateDictionary ExtraStateInfos
        {
            get
            {
                // Uses the serialized reference first, otherwise the component on this object,
                // which RequireComponent guarantees.
                if (_extraStateDictionary == null)
                {
                    _extraStateDictionary = GetComponent<ExtraStateDictionary>();
                }

                return _extraStateDictionary;
            }
        }

        [SerializeField] private SkillDataDictionary _skillDataDictionary;

        public SkillDataDictionary SkillDataDictionary
        {
            get
            {
                if (_skillDataDictionary == null)
                {
                    // Falls back to a SkillDataDictionary on this same object.
                    _skillDataDictionary = GetComponent<SkillDataDictionary>();
                }

                return _skillDataDictionary;
            }
        }

        private BattleUiView _uiView;

        public BattleUiView UIView
        {
            get { return _uiView; }
        }

        [SerializeField] private ModelRoot _modelRoot;

        public ModelRoot Model
        {
            get
            {
                if (_modelRoot == null)
                {
                    _modelRoot = GetComponent<ModelRoot>();
                }

                return _modelRoot;
            }
        }

        private Camera _gameCamera;

        public Camera GameCamera
        {
            get
            {
                if (_gameCamera == null)
                {
                    // Finds the stage camera by object name across the scene, and later calls
                    // reuse the cached camera.
                    var preCameraObject = GameObject.Find("stage_cam");
                    _gameCamera = preCameraObject.GetComponent<Camera>();
                }

                return _gameCamera;
            }
        }

        private Camera _effectCamera;

        public Camera EffectCamera
        {
            get
            {
                if (_effectCamera == null)
                {
                    // Looked up by name under the game camera's transform, not across the whole
                    // scene.
                    var t = GameCamera.transform.Find("effect_retract_camera");
                    _effectCamera = t.GetComponent<Camera>();
                }

                return _effectCamera;
            }
        }

        private Camera _uiCamera;

        public Camera UICamera
        {
            // Reads through the UI view created in Initialize, so it is only usable after that.
            get { return _uiView.UICamera; }
        }

        private List<UnitID> _allEnemyIDs;

        public IEnumerable<UnitID> GetAllEnemyIDs()
        {
            // Filled in Initialize and null before it.
            return _allEnemyIDs;
        }

        private BattleContinueActionModel _battleContinueAction;

        [SerializeField] private GameObject _unitPrefab;

        public GameObject UnitPrefab
        {
            get { return _unitPrefab; }
        }

        private List<GameObject> _avatarPrefab;

        public GameObject AvatarPrefab(string resourceId)
        {
            // Matches the prefab name to resourceId ignoring case, and the first match wins.
            var avatar = _avatarPrefab.FirstOrDefault(x => x.name.Equals(resourceId, StringComparison.OrdinalIgnoreCase));
            if (avatar == null)
            {
                // A missing avatar is a hard error rather than a null return.
                throw new IndexOutOfRangeException(string.Format("{0}:Avatarが見つかりません", resourceId));
            }

            return avatar;
        }

        private BattleOptionViewModel _battleOptionViewModel;

        public Domain.BattleDirector.BattleOption.BattleOption BattleOptionModel { get; private set; }

        public BattleSystemNotifyMessageManager BattleMessageManager { get; private set; }

        public BattleBGMController BGMController { get; private set; }

        private static Subject<PhaseTask.PhaseTaskType> _interruptAttackState;

        private bool _isInitialize;

        /// <summary>
        /// Call this before any member that uses the wave controller, UI view or progress records,
        /// since all of them are created here.
        /// </summary>
        public void Initialize(IBattleInitializeData data, List<GameObject> avatars)
        {
            _avatarPrefab = new List<GameObject>(avatars);

            Type = data.Type;
            if (Type == BattleType.PvE)
            {
                _questBattleData = new ProgressQuestBattleData(data as QuestBattleData);
            }

            if (Type == BattleType.PvP)
            {
                _arenaBattleData = new ProgressArenaBattleData(data as ArenaBattleData);
            }

            // Tutorial battles reuse the quest progress record, and a type other than these three
            // leaves both records unset.
            if (Type == BattleType.Tutorial)
            {
                _questBattleData = new ProgressQuestBattleData(data as Tutorial.TutorialBattleData);
            }

            // Collects the unit IDs of every enemy in all prologue waves, skipping empty party
            // slots; a unit that appears in two waves is listed twice.
            _allEnemyIDs = data.Waves.Where(x => x is WavePrologue)
                .Cast<WavePrologue>()
                .SelectMany(x => x.EnemyPartyData.PartyMembers.Where(m => m != null)
                    .Select(m => m.CharacterUnit.UnitID))
                .ToList();

            // Shared battle state, some of it static, is reset before the wave controller is
            // built, so whatever a previous battle left behind is cleared first.
            ExtraStateInfos.Initialize();
            SkillDataDictionary.Initialize();
            BattleVoiceJudgment.Instance.Initialize();
            HandlerBase.ClearHandlers();
            TurnSituation.SubscribeEventsForPresentation();
            ModelRoot.Director.Reset();
            ModelRoot.Instance.Statistics = new BattleStatistics();

            _waveController = new WaveController(gameObject, data.Waves);

            BattleUiView prefab;
            // Only PvP gets the PvP layout; PvE and Tutorial both use the PvE UI.
            if (Type == BattleType.PvP)
            {
                prefab = _pvpUIPrefab;
            }
            else
            {
                prefab = _pveUIPrefab;
            }

            _uiView = Instantiate(prefab, transform, false);

            _battleContinueAction = new BattleContinueActionModel(data.ContinueCount, _waveController);

            // Input, timeline, messages and options all bind to the newly instantiated view, so
            // these calls must follow Instantiate.
            _inputController.Initialize(_uiView, PlayerPartyController, EnemyPartyController);
            MakeTimeLine(_uiView);
            MakeNotifyMessage(_uiView);
            MakeBattleOption(_uiView);
            // Needs the option view model that MakeBattleOption has just created.
            BGMController = new BattleBGMController(_battleOptionViewModel);

            InitNotifyResult(_uiView);

            BattleEnd.Subscribe(isWin =>
                {
                    // Falls back to the party leader when no operator has been recorded.
                    var unit = GetLastPlayerOperator(); //get LastEntryPlayer
                    if (Type == BattleType.PvP)
                    {
                        // After a PvP win the portrait is the last operator; after a loss it is a
                        // random surviving player, or the last unit to die when none survive.
                        if (isWin)
                        {
                            _arenaBattleData.PortlaitCharaResourceID = unit.ToBattleUnit().ResourceID;
                        }
                        else
                        {
                            var alivePlayers = _modelRoot.PlayerParty.AliveUnits.ToList();
                            var deadUnit = alivePlayers.Count > 0
                                ? alivePlayers.RandomElement()
                                : _modelRoot.Statistics.LastDeadUnit;
                            _arenaBattleData.PortlaitCharaResourceID = deadUnit.ToBattleUnit().ResourceID;
                        }
                    }
                    else if (Type == BattleType.PvE)
                    {
                        // PvE shows the last operator, and a Tutorial battle sets no portrait.
                        _questBattleData.PortlaitCharaResourceID = unit.ToBattleUnit().ResourceID;
                    }
                }
            ).AddTo(this);
            // Set last, so handlers gated on IsInitialized, such as the option toggles, ignore
            // events raised during setup.
            _isInitialize = true;
        }

        private CharacterUnit GetLastPlayerOperator()
        {
            var lastOperator = ModelRoot.Instance.Statistics.LastOperator;
            if (lastOperator != null)
            {
                return lastOperator;
            }

            return ModelRoot.Instance.PlayerParty.Leader;
        }

        private void MakeNotifyMessage(BattleUiView battleUiView)
        {
            // The manager is told whether the battle is PvP, and the view's message display is
            // bound to its stream of sent messages.
            BattleMessageManager = new BattleSystemNotifyMessageManager(Type == BattleType.PvP);
            battleUiView.GetBattleSystemNotifyMessage().Bind(BattleMessageManager.OnSenedMessageAsObservable());
        }

        private void MakeBattleOption(BattleUiView battleUiView)
        {
            BattleOptionModel = new Domain.BattleDirector.BattleOption.BattleOption();
            // Tied to this component's lifetime through AddTo.
            BattleOptionModel.AddTo(this);
            _battleOptionViewModel = new BattleOptionViewModel(BattleOptionModel, _waveController, battleUiView, this,
                Type == BattleType.PvP);
        }

        private void MakeTimeLine(BattleUiView battleUiView)
        {
            // Binds the view model to the battle view first, then creates the base timeline UI.
            _battleTimelineViewModel.Initialize(battleUiView);
            _battleTimelineViewModel.CreateBattleTimelineBaseUI();
        }

        private void InitNotifyResult(BattleUiView battleUiView)
        {
            // Tutorial battles take the non-PvP branch and report through the quest record.
            IBattleProcessData data;
            if (Type == BattleType.PvP)
            {
                data = _arenaBattleData;
            }
            else
            {
                data = _questBattleData;
            }

            // The record is captured at subscription time, so Initialize must have built it before
            // this runs.
            _waveController.LoseBattleAsObservable().Subscribe(_ => { battleUiView.BattleLoseProcess(data); }).AddTo(this);
            _waveController.WinBattleAsObservable().Subscribe(_ =>
            {
                battleUiView.BattleWinProcess(data);
            }).AddTo(this);
        }

        //リタイアボタンが押された時
        public void RetireProcess()
        {
            _waveController.Retire();
            // Resets the global time scale, which the battle options may have paused or sped up.
            Time.timeScale = 1f;
        }

        //リザルト画面に送る
        public void LoseBattleResultScreen(bool retired)
        {
            IBattleProcessData data;
            if (Type == BattleType.PvP)
            {
                data = _arenaBattleData;
            }
            else
            {
                data = _questBattleData;
            }

            // Marks the matching progress record as retired or not before the wave controller
            // moves on to the result screen.
            data.Retired = retired;
            _waveController.LoseBattleResultScreen();
            Time.timeScale = 1f;
        }

        public void ContinueProcess()
        {
            // Applies the continue first, then builds and plays its animation.
            _battleContinueAction.ContinueAction();
            _battleContinueAction.BuildAndPlayAnimation();
        }

        //中断行動が発生したら
        public UniRx.IObservable<PhaseTask.PhaseTaskType> OnOccurrenceInterruputAttack()
        {
            // The stream is static and created lazily, so all controller instances share one
            // stream and it outlives this object.
            return _interruptAttackState ?? (_interruptAttackState = new Subject<PhaseTask.PhaseTaskType>());
        }

        public void NotifyOccurrenceInterruputAttack(PhaseTask.PhaseTaskType interruptAttackType)
        {
            // Notifications sent before any code has asked for the stream are dropped.
            if (_interruptAttackState == null)
            {
                return;
            }

            _interruptAttackState.OnNext(interruptAttackType);
        }

        /// <summary>
        /// Inspector-tunable HP ratio, by default the float nearest to one third.
        /// </summary>
        [SerializeField] private float _fatallyInjuredHPRate = 0.33333334f;

        public float FatallyInjuredHpRate
        {
            get { return _fatallyInjuredHPRate; }
        }

        public void SetNowWaveActive(bool flag)
        {
            _waveController.SetActiveWaveScheduler(flag);
        }

        public bool IsFirstWave
        {
            // The wave count starts at 1, so this is true during the opening wave.
            get { return _waveController.NowWaveCount == 1; }
        }

        public bool IsFinalWave
        {
            get { return _waveController.IsFinalWave; }
        }

        public bool IsBattleEndProcess
        {
            get { return _waveController.ProcessingBattleEnd; }
        }

        public bool IsInitialized()
        {
            return _isInitialize;
        }

        private void Start()
        {
            // Caches both cameras up front with a scene-wide search by name, so the lazy getters
            // normally return these.
            _gameCamera = GameObject.Find("stage_cam").GetComponent<Camera>();
            _effectCamera = GameObject.Find("effect_retract_camera").GetComponent<Camera>();
        }

        private void OnDestroy()
        {
            // Teardown clears global event observers, destroys the focus animation only if one was
            // created, and notifies the battle facade.
            EventCenter.ResetAllObservers();

            if (FocusAnimation.IsInstanciated)
            {
                FocusAnimation.Instance.Destroy();
            }

            BattleFacade.OnDestroy();
        }
    }
}
