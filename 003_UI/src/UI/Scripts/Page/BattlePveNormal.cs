/*
 * Binds the PvE battle screen's serialized UI nodes to view models and hands them to the shared
 * battle UI base through overrides. Getters resolve a NodeFactory's Instance and fetch the needed
 * component on every call, and the Create methods build view models and bind them to views. The
 * header view model is built in CreateBattleHeaderUiBase and then fed drop items and gold, so that
 * method must run before either update call. Wins and losses build cold observable chains that end
 * on the first tap of _noUIButton and pass them to the transit object's LoadSceneForExit, while
 * Start maps router signals to Animator states.
 */
using BattleStage.Scripts.Controller;
using Program.Scripts.Domains.Battle;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Battle;
using UI.Scripts.Parts.BattleStatusDetail;
using UI.Scripts.PageViewModels.Battle;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Observable = UniRx.Observable;

namespace UI.Scripts.Page
{
    public class BattlePveNormal : BattleUiView
    {
        // NOTE: Inspectorで差し込みたい場合は、 [SerializeField] 経由で指定して下さい。
        //       - カテゴリーをヘッダーで表示にする
        [SerializeField, Header("スキル予約ボタン")]
        private GameObject _BattleActiveSkillButtonGroupPrefab;

        /// <summary>
        /// Indexed by a view model's Align in CreateSkillButton; an index with no node yields a
        /// button group that is bound and returned but never shown.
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
        
        [SerializeField, Header("ドロップアイテム、ゴールドのカウントの表示")]
        private NodeFactory BattleHeaderUiBase;
        
        [SerializeField, Header("ドロップアイテム、ゴールドのカウントの表示")]
        private NodeFactory BattleHeaderGoldUiBase;
        
        [SerializeField, Header("ターン数表示用UI")]
        private NodeFactory BattleTurnText;

        /// <summary>
        /// One instance backs both header views, so each item or gold added reaches both; it stays
        /// null until CreateBattleHeaderUiBase runs, and the update methods throw a
        /// NullReferenceException before then.
        /// </summary>
        private BattleHeaderUiBasePveViewModel _battleHeaderUiBasePveViewModel;

        public override ActiveSkillButtonGroupView CreateSkillButton(IActiveSkillButtonGroupViewModel viewModel)
        {
            // Instantiated with no parent argument; placement is left to Show with the node looked
            // up below.
            var buttonGroupObj = Instantiate(_BattleActiveSkillButtonGroupPrefab);
            var buttonGroupView = buttonGroupObj.GetComponent<ActiveSkillButtonGroupView>();

            buttonGroupView.Bind(viewModel);

            var buttonGroupNode = GetBattleActiveSkillButtonGroupPartsNode(viewModel.Align);
            // When Align matches no node, the view is still bound and returned, but Show never
            // starts.
            if (buttonGroupNode != null)
            {
                // The coroutine runs on this component, so disabling or destroying this view stops
                // it partway.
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
            // The pause view model is told this is a PvE battle; the PvP screen passes
            // BattleType.PvP instead.
            var viewModel = new BattlePauseButtonViewModel(BattleType.PvE);
            PauseButton.Instance.GetComponent<BattlePauseButtonView>().Bind(viewModel);
        }

        public override GameObject GetBattleTimelinePartsNode()
        {
            return BattleTimelinePartsNode;
        }

        public override IObservable<Unit> PlayBattleStartAnimation(int maxWaveCount, bool isBoss)
        {
            return _uiAnimationController.PlayPveBattleStartAnimation(maxWaveCount, isBoss);
        }

        public override IObservable<Unit> PlayFightAnimation()
        {
            return _uiAnimationController.PlayFightAnimation();
        }

        public override IObservable<Unit> PlayMoveWaveAnimation(bool isBoss)
        {
            return _uiAnimationController.PlayMoveAnimation(isBoss);
        }
        
        public override void CreateBattleHeaderUiBase()
        {
            var battleHeaderUiBaseView = BattleHeaderUiBase.Instance.GetComponent<BattleHeaderUiBasePveView>();
            // Each call replaces the stored model, so both views and all later drop updates move
            // to the new instance.
            _battleHeaderUiBasePveViewModel = new BattleHeaderUiBasePveViewModel();
            battleHeaderUiBaseView.Bind(_battleHeaderUiBasePveViewModel);

            var battleHeaderGoldUiBaseView = BattleHeaderGoldUiBase.Instance.GetComponent<BattleHeaderUiBasePveView>();
            // The gold view binds the same model as the drop view, not a model of its own.
            battleHeaderGoldUiBaseView.Bind(_battleHeaderUiBasePveViewModel);
        }

        public override void UpdateDropItemHeader(BattleStage.Scripts.Domain.Item.DropItem item)
        {
            _battleHeaderUiBasePveViewModel.AcquredDropItems.Add(item);
        }

        public override void UpdateDropGoldHeader(int gold)
        {
            _battleHeaderUiBasePveViewModel.AcquredDropGolds.Add(gold);
        }

        public override void CreateBattleTurnText()
        {
            var turnView = BattleTurnText.Instance.GetComponent<BattleTurnTextView>();
            // TurnCount is read from the BattleController singleton once, when the view is bound.
            var viewModel = new BattleTurnTextViewModel(BattleController.Instance.TurnCount);
            turnView.Bind(viewModel);
        }

        public override void BattleWinProcess(IBattleProcessData data)
        {
            // Tutorial wins end at once: sounds and the end signal fire now, and LoadSceneForExit
            // is not called, so no win animation or tap wait follows.
            if (BattleController.Instance.Type == BattleType.Tutorial)
            {
                PlayVictorySounds();
                BattleController.Instance.BattleEnd.OnNext(true);
                return;
            }
            
            // Nothing below runs until the chain is subscribed: ReturnUnit emits one Unit on
            // subscription, the Do fires sounds and the end signal, and each SelectMany starts the
            // next step for every value the step before emits, passing the Unit along.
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
            
            // The exit call receives the chain unstarted, so its sounds, animations and tap wait
            // run whenever it gets subscribed.
            data.TransitObject.LoadSceneForExit(BattleExitReason.Victory, data, battleEndObservable);
        }

        public override void BattleLoseProcess(IBattleProcessData data)
        {
            var battleLoseObservable =
                Observable.ReturnUnit()
                    .Do(_ =>
                    {
                        BattleController.Instance.BattleEnd.OnNext(false);
                    })
                    .SelectMany(result => // 待機中ユーザーランプの再生
                    {
                        return _uiAnimationController.PlayTapWaitAnimation().Select(_ => result);
                    })
                    .SelectMany(result => // ユーザー入力まち
                    {
                        return _noUIButton.OnClickAsObservable().Select(_ => result);
                    })
                    .First()
                    .DoOnCompleted(() =>
                    {
                        _uiAnimationController.StopTapWaitAnimation();
                    });
            
            // A retired battle exits as Retired. Every other loss exits as Lose.
            var exitReason = data.Retired ? BattleExitReason.Retired : BattleExitReason.Lose;
            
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
        /// Animator state names played from Start; each must exist in the prefab's Animator
        /// controller or the play request has no state to enter.
        /// </summary>
        private const string BEFORE_BOSS_ANIMATION_STATE = "BattleStart_BeforeBoss";
        private const string WIN_0_ANIMATION_STATE = "BattleStart_UiOut";
        
        private void Start()
        {
            // プレハブのAnimator取得
            Animator animator = gameObject.GetComponent<Animator>();
            // The controller and every subscription below are tied to this component with AddTo,
            // so all of them are disposed when it is destroyed.
            var controller = new AnimatorController( animator ).AddTo( this );

            AnimationRouter.GetInstance().AppearanceBattlePveNormalAsObservable
                .Subscribe(_ =>
                {
                    controller.PlayByNormalizedTime(BATTLE_START_ANIMATION_STATE);
                })
                .AddTo(this);
            
            // Unlike the PvP screen, PvE also reacts to the before-boss wave signal with its own
            // state.
            AnimationRouter.GetInstance().BeforeBossWaveObservable
                .Subscribe(_ =>
                {
                    controller.PlayByNormalizedTime(BEFORE_BOSS_ANIMATION_STATE);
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
            // The threshold is 10% of the party's total max HP, rounded up: max 1234 gives 123.4,
            // ceiled to 124, so 124 current HP counts as narrow and 125 does not.
            var deadWatermarkHP = Mathf.Ceil(BattleController.Instance.PlayerPartyController.AllMaxHP * 0.1f);
            var currentHP = BattleController.Instance.PlayerPartyController.AllCurrentHP;
            // A party whose max HP totals 0 gets a threshold of 0, so 0 current HP still counts as
            // narrow.
            return currentHP <= deadWatermarkHP;
        }
    }
}
