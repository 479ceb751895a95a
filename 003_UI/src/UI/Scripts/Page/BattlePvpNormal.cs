/*
 * Binds the PvP battle screen's serialized UI nodes to view models and hands them to the shared
 * battle UI base through overrides, much like the PvE screen but driven by arena data. The start
 * animation and header view models both come from BattleController.Instance.ArenaBattleData, and
 * the header model also holds the two HP gauge rates that UpdatePartyHPGauge writes. Bout battles
 * end at once with an Unknown exit and a null observable, while other wins and losses build cold
 * chains that finish on the first tap of _noUIButton and are passed to LoadSceneForExit. Start
 * maps router signals to Animator states, and IsNarrowVictory also treats any time-up win as
 * narrow.
 */
using BattleStage.Scripts.Controller;
using Program.Scripts.Domains.Battle;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Battle;
using UI.Scripts.Parts.BattleStatusDetail;
using UI.Scripts.PageTransitions.Battle;
using UI.Scripts.PageViewModels.Battle;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Observable = UniRx.Observable;

namespace UI.Scripts.Page
{
    public class BattlePvpNormal : BattleUiView
    {
        // NOTE: Inspectorで差し込みたい場合は、 [SerializeField] 経由で指定して下さい。
        //       - カテゴリーをヘッダーで表示にする
        [SerializeField, Header("スキル予約ボタン")]
        private GameObject _BattleActiveSkillButtonGroupPrefab;

        /// <summary>
        /// Indexed by a view model's Align in CreateSkillButton; a missing node leaves the bound
        /// group returned but not shown.
        /// </summary>
        [SerializeField] private BattleActiveSkillButtonGroupPartsNodes _battleActiveSkillButtonGroupPartsNodes;
        
        [SerializeField, Header("オラクルアシストボタン")]
        private GameObject BattleOracleAssistButtonGroupPartsNode;
        
        [SerializeField, Header("タイムライン")]
        private GameObject BattleTimelinePartsNode;
        
        //----- ここから左上 -----
        [SerializeField, Header("ステータス詳細ウィンドウ：味方")]
        private NodeFactory StatusDetailWindowPlayer;
        
        [SerializeField, Header("ステータス詳細ウィンドウ：相手")]
        private NodeFactory StatusDetailWindowOpponent;
        
        [SerializeField, Header("ステータス詳細ウィンドウを閉じるボタン")]
        private Button CloseStatusDetailButton;
        
        [SerializeField, Header("アクティブスキルツールチップ")]
        private NodeFactory BattleActiveSkillTooltip;
        
        [SerializeField, Header("オート機能")]
        private NodeFactory BattleAutoToggle;

        [SerializeField, Header("バトルスピード設定用トグル")]
        private NodeFactory BattleSpeedToggle;

        [SerializeField, Header("ポーズボタン")]
        private NodeFactory PauseButton;
        
        //----- ここから右上 -----
        [SerializeField, Header("バトルシステム通知メッセージ")]
        private NodeFactory BattleSystemNotificationMessage;

        [SerializeField, Header("Wave進行アニメーション")]
        private NodeFactory _battleUiAnimationWave;
        
        [SerializeField, Header("UIステータス詳細の場所")]
        private Transform _battleStatusDetailPartsNode;
        
        [SerializeField, Header("ヘッダ")]
        private NodeFactory _battleUiHeader;

        [SerializeField, Header("ターン数表示用UI")]
        private NodeFactory BattleTurnText;

        /// <summary>
        /// Set only by CreateBattleHeaderUiBase; until then both gauge setters return without doing
        /// anything.
        /// </summary>
        private IBattleHeaderUiBasePvpViewModel _headerViewModel;

        public override ActiveSkillButtonGroupView CreateSkillButton(IActiveSkillButtonGroupViewModel viewModel)
        {
            var buttonGroupObj = Instantiate(_BattleActiveSkillButtonGroupPrefab);
            var buttonGroupView = buttonGroupObj.GetComponent<ActiveSkillButtonGroupView>();

            buttonGroupView.Bind(viewModel);

            // Align chooses the slot, so two view models with the same Align are shown under the
            // same node.
            var buttonGroupNode = GetBattleActiveSkillButtonGroupPartsNode(viewModel.Align);
            if (buttonGroupNode != null)
            {
                // Runs as a coroutine on this view, so it stops if this component is disabled or
                // destroyed before Show finishes.
                StartCoroutine(buttonGroupView.Show(buttonGroupNode, true));
            }

            return buttonGroupView;
        }

        private GameObject GetBattleActiveSkillButtonGroupPartsNode(int index)
        {
            return _battleActiveSkillButtonGroupPartsNodes.Get(index);
        }

        public override GameObject GetBattleOracleAssistButtonGroupPartsNode()
        {
            return BattleOracleAssistButtonGroupPartsNode;
        }

        public override void CreateBattlePauseButton()
        {
            // The pause view model is told this is a PvP battle, where the PvE screen passes
            // BattleType.PvE.
            var viewModel = new BattlePauseButtonViewModel(BattleType.PvP);
            PauseButton.Instance.GetComponent<BattlePauseButtonView>().Bind(viewModel);
        }

        public override IObservable<Unit> PlayBattleStartAnimation(int maxWaveCount, bool isBoss)
        {
            // maxWaveCount and isBoss are ignored here; the start animation depends only on the
            // arena data's wave view model.
            var viewModel = BattleController.Instance.ArenaBattleData.GetCreateWavePvpViewModel();
            return _uiAnimationController.PlayPvpBattleStartAnimation(viewModel);
        }

        public override IObservable<Unit> PlayFightAnimation()
        {
            return _uiAnimationController.PlayFightAnimation();
        }

        public override IObservable<Unit> PlayMoveWaveAnimation(bool isBoss)
        {
            // PvP has no wave movement: ReturnUnit emits one Unit and completes at once, so
            // callers chaining on it carry on with no delay.
            return Observable.ReturnUnit();
        }

        public override GameObject GetBattleTimelinePartsNode()
        {
            return BattleTimelinePartsNode;
        }
        
        private void SetPlayerGauge(float gauge)
        {
            if (_headerViewModel == null)
            {
                return;
            }

            // Clamp01 keeps the rate within 0..1: 1.3 becomes 1, -0.2 becomes 0, and 0.45 stays
            // 0.45.
            _headerViewModel.Player.HpGaugeRate.Value = Mathf.Clamp01(gauge);
        }

        private void SetRivalGauge(float gauge)
        {
            if (_headerViewModel == null)
            {
                return;
            }

            _headerViewModel.Rival.HpGaugeRate.Value = Mathf.Clamp01(gauge);
        }
        
        /// <summary>
        /// Both ratios go through the guarded setters, so values out of range are clamped and calls
        /// before the header exists are dropped.
        /// </summary>
        public override void UpdatePartyHPGauge(float ratioOfPlayer, float ratioOfEnemy)
        {
            SetRivalGauge(ratioOfEnemy);
            SetPlayerGauge(ratioOfPlayer);
        }

        public override void CreateBattleHeaderUiBase()
        {
            var battleHeaderUiBaseView = _battleUiHeader.Instance.GetComponent<BattleHeaderUiBasePvpView>();
            // A new header model replaces any previous one, and all later gauge updates go to the
            // new model.
            _headerViewModel = BattleController.Instance.ArenaBattleData.CreateHeaderPvpViewModel();
            battleHeaderUiBaseView.Bind(_headerViewModel);
        }

        public override void CreateBattleTurnText()
        {
            var turnView = BattleTurnText.Instance.GetComponent<BattleTurnTextView>();
            
            // TurnCount is taken from the BattleController singleton at bind time, as on the PvE
            // screen.
            var viewModel = new BattleTurnTextViewModel(BattleController.Instance.TurnCount);
            turnView.Bind(viewModel);
        }

        public override void BattleWinProcess(IBattleProcessData data)
        {
            // ボルト戦の時は即勝利処理へ写す
            if (data.TransitObject is BoutBattleTransitObject)
            {
                // Bout wins skip sounds, the win animation chain and the tap wait: motions play,
                // the end signal fires, and the exit is requested with Unknown and no observable.
                PlayVictoryMotions();
                BattleController.Instance.BattleEnd.OnNext(false);

                data.TransitObject.LoadSceneForExit(BattleExitReason.Unknown, data, null);
                return;
            }

            // A cold chain like the PvE win: sounds and the end signal fire only on subscription,
            // then the win animation, the tap-wait animation and the tap follow in that order.
            var battleEndObservable =
                Observable.ReturnUnit()
                    .Do(_ =>
                    {
                        PlayVictorySounds();
                        BattleController.Instance.BattleEnd.OnNext(true);
                    })
                    .SelectMany(result =>
                    {
                        return GetWinAnimationChain().Select(_ => result);
                    })
                    .SelectMany(result => // 待機中ユーザーランプの再生
                    {
                        return _uiAnimationController.PlayTapWaitAnimation().Select(_ => result);
                    })
                    .SelectMany(result => // ユーザー入力まち
                    {
                        return _noUIButton.OnClickAsObservable().Select(_ => result);
                    })
                    .First();
            
            data.TransitObject.LoadSceneForExit(BattleExitReason.Victory, data, battleEndObservable);
        }

        public override void BattleLoseProcess(IBattleProcessData data)
        {
            // ボルト戦の時は即敗北処理へ写す
            if (data.TransitObject is BoutBattleTransitObject)
            {
                // Retired is not checked on this path, so a retired bout battle also exits as
                // Unknown.
                BattleController.Instance.BattleEnd.OnNext(false);
                
                data.TransitObject.LoadSceneForExit(BattleExitReason.Unknown, data, null);
                return;
            }
            
            // A PvP loss that is not a retirement exits with Unknown, whereas PvE uses Lose.
            var exitReason = data.Retired ? BattleExitReason.Retired : BattleExitReason.Unknown;

            var battleLoseObservable =
                Observable.ReturnUnit()
                    .Do(_ =>
                    {
                        BattleController.Instance.BattleEnd.OnNext(false);
                        // Unlike the PvE loss chain, this one also pushes a Unit into the router's
                        // BattleUiOutObserver when the chain starts.
                        AnimationRouter.GetInstance().BattleUiOutObserver.OnNext(Unit.Default);
                    })
                    .SelectMany(result => // 待機中ユーザーランプの再生
                    {
                        return _uiAnimationController.PlayTapWaitAnimation().Select(_ => result);
                    })
                    .SelectMany(result => // ユーザー入力まち
                    {
                        return _noUIButton.OnClickAsObservable().Select(_ => result);
                    })
                    .First();
            
            data.TransitObject.LoadSceneForExit(exitReason, data, battleLoseObservable);
        }

        public override BattleStatusDetail GetBattleUnitStatusDetailWindowPlayer()
        {
            return StatusDetailWindowPlayer.Instance.GetComponent<BattleStatusDetail>();
        }
        
        public override BattleStatusDetail GetBattleUnitStatusDetailWindowOpponent()
        {
            return StatusDetailWindowOpponent.Instance.GetComponent<BattleStatusDetail>();
        }

        public override Button GetCloseStatusDetailButton()
        {
            return CloseStatusDetailButton;
        }
        
        public override ActiveSkillTooltipView GetActiveSkillTooltip()
        {
            return BattleActiveSkillTooltip.Instance.GetComponent<ActiveSkillTooltipView>();
        }
        
        /// <summary>
        /// Animator state name played from Start; PvP has no before-boss state, since it has no
        /// boss waves to signal.
        /// </summary>
        private const string WIN_0_ANIMATION_STATE = "BattleStart_UiOut";
        
        private void Start()
        {
            // プレハブのAnimator取得
            Animator animator = gameObject.GetComponent<Animator>();
            // The controller and both subscriptions are tied to this component with AddTo and are
            // disposed when it is destroyed.
            var controller = new AnimatorController( animator ).AddTo( this );

            AnimationRouter.GetInstance().AppearanceBattlePvpNormalAsObservable
                .Subscribe(_ =>
                {
                    controller.PlayByNormalizedTime(BATTLE_START_ANIMATION_STATE);
                })
                .AddTo(this);

            AnimationRouter.GetInstance().BattleUiOutObservable
                .Subscribe(_ =>
                {
                    controller.PlayByNormalizedTime(WIN_0_ANIMATION_STATE);
                })
                .AddTo(this);
        }

        public override Toggle GetBattleSpeedToggle()
        {
            return BattleSpeedToggle.Instance.GetComponent<Toggle>();
        }

        public override Toggle GetBattleAutoToggle()
        {
            return BattleAutoToggle.Instance.GetComponent<Toggle>();
        }

        public override BattleSystemNotificationMessage GetBattleSystemNotifyMessage()
        {
            return BattleSystemNotificationMessage.Instance.GetComponent<BattleSystemNotificationMessage>();
        }
        
        protected override bool IsNarrowVictory()
        {
            // Threshold is 10% of total max HP, rounded up: max 500 gives 50, so 50 current HP is
            // narrow and 51 is not, unless time ran out.
            var deadWatermarkHP = Mathf.Ceil(BattleController.Instance.PlayerPartyController.AllMaxHP * 0.1f);
            var currentHP = BattleController.Instance.PlayerPartyController.AllCurrentHP;
            // IsTimeUp is checked before HP, so a time-up win counts as narrow even when the
            // party's HP is full.
            if (BattleController.Instance.IsTimeUp)
            {
                // HPがなくてもゴリ押しで勝利できたのでだめ勝ち
                return true;
            }
            return currentHP <= deadWatermarkHP;
        }
    }
}
