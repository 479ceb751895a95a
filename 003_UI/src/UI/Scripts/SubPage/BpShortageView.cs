/*
 * Popup shown when BP is short. It displays the current BP and the player's main-currency item.
 * For each of the two recovery sizes it shows either a recover button or a shop button, depending
 * on whether the held currency covers that size's cost. A recover click branches on the latest BP
 * value: if BP is above zero, a notice popup leads to party selection; otherwise a confirm popup
 * sends the recovery request. Bind stores the view model in a reactive property, and Start runs
 * Initialize for each non-null value. Every close path goes through PopupController and also
 * notifies the view model.
 */
using System.Collections;
using System.Collections.Generic;
using UI.Scripts.Interfaces.Arena;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Shop;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage 
{
    public class BpShortageView : Parts.Popup 
    {
        private const string SUBPAGE_POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string SUBPAGE_POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        /// <summary>
        /// IDs passed to PopupController to fetch the common popups used for the recovery
        /// confirmation and for the already-recovered notice.
        /// </summary>
        private const int POPUP_ID_BP_RECOVERY_CONFIRM = 149;
        private const int POPUP_ID_BP_ALREADY_RECOVERY = 148;
        /// <summary>
        /// Overwrites the configured body text of the already-recovered popup each time that popup
        /// is prepared.
        /// </summary>
        private const string POPUP_BP_ALREADY_RECOVERD_BODY_TEXT = "BPが自然回復しています。\nこのポップアップを閉じて確認してください。";

        [SerializeField, Tooltip("現在のBP値テキスト")]
        private Text _currentBpAmountText;

        /// <summary>
        /// Its Instance must carry an ItemListNodeLargeView, because Initialize calls GetComponent
        /// on it and binds the result without a null check.
        /// </summary>
        [SerializeField, Tooltip("課金通貨アイテムリストノード")]
        private NodeFactory _currencyItemListNode;

        [SerializeField, Tooltip("BP5回復ボタン")]
        private Button _recoverSmallBpButton;

        [SerializeField, Tooltip("BP10回復ボタン")]
        private Button _recoverLargeBpButton;

        [SerializeField, Tooltip("ショップ遷移ボタン1")]
        private Button _transitionToShop1Button;

        [SerializeField, Tooltip("ショップ遷移ボタン2")]
        private Button _transitionToShop2Button;

        [SerializeField, Tooltip("閉じるボタン")]
        private Button _closeButton;

        [SerializeField, Tooltip("ページ開閉Animator")]
        private Animator _popupAnimation;

        private readonly ReactiveProperty<IBpShortageViewModel> _viewModel = new ReactiveProperty<IBpShortageViewModel>();

        /// <summary>
        /// Latest BP pushed by the view model, read when a recover button is clicked. It stays 0
        /// until the first emission, which sends a click to the confirm path.
        /// </summary>
        private int _currentBpAmount;

        #region PublicMethod

        public void Bind(IBpShortageViewModel bpShortageViewModel)
        {
            _viewModel.Value = bpShortageViewModel;
        }
        #endregion

        #region PrivateMethod

        // ViewModelの生成が完了した時点で呼び出し(viewModelが不正でないことはBind時に保証されている前提)
        private void Initialize(IBpShortageViewModel bpShortageViewModel)
        {
            // Updates both the label and the cached value on each emission, so the branch taken on
            // a click follows what is on screen.
            bpShortageViewModel.CurrentBpAmountAsObservable.Subscribe(amount =>
            {
                _currentBpAmountText.text = amount.ToString();
                _currentBpAmount = amount;

            }).AddTo(this);

            _currencyItemListNode.Instance.GetComponent<ItemListNodeLargeView>().Bind(bpShortageViewModel.MainCurrencyItemListNodeLargeViewModel, false);

            // CloseAll is started and the view model is notified in the same handler, so
            // OnClickCloseButton runs without waiting for the popups to finish closing.
            _closeButton.OnClickAsObservable().Subscribe(_ =>
            {
                Observable.FromCoroutine(PopupController.Instance.CloseAll).Subscribe().AddTo(this);
                bpShortageViewModel.OnClickCloseButton();

            }).AddTo(this);

            // Only the first back-filter click made while this popup's transition is current is
            // handled, so a click aimed at a popup stacked above does not fire the close
            // callback.
            PopupController.Instance.OnClickBackFilter
                .Where(x => PopupController.Instance.CurrentPopupTransition is BPShortageTransition)
                .First()
                .Subscribe(_ =>
                {
                    bpShortageViewModel.OnClickCloseButton();
                })
                .AddTo(this);

             // Both sizes read the currency count once, here. The recover and shop visibility is
             // not recomputed if that count changes later.
             SetSmallReoveryButton(bpShortageViewModel);
             SetLargeReoveryButton(bpShortageViewModel);
        }

        private void SetSmallReoveryButton(IBpShortageViewModel bpShortageViewModel)
        {
            // Example: holding 30 against a small cost of 50 is short, so the recover button is
            // hidden and shop button 1 is shown. Holding exactly 50 is not short.
            var isCurrencyShort = bpShortageViewModel.MainCurrencyItemListNodeLargeViewModel.ItemCount < bpShortageViewModel.RequiredCurrencyInSmallBpRecovery;
            _recoverSmallBpButton.gameObject.SetActive(!isCurrencyShort);
            _transitionToShop1Button.gameObject.SetActive(isCurrencyShort);

            // Both buttons of the pair are subscribed whatever their visibility; only the visible
            // one can be clicked.
            _recoverSmallBpButton.OnClickAsObservable().Subscribe(_ =>
            {
                ShowPopupWhichOne(bpShortageViewModel, RecoveryType.Small);

            }).AddTo(this);

            // The shop path closes via PopupController.Close and navigates once that coroutine
            // completes. The view model is told right away, without waiting for the close.
            _transitionToShop1Button.OnClickAsObservable().Subscribe(_ =>
           {
               CloseAndOpenShop();
               bpShortageViewModel.OnClickTransitionToShopMainCurrency();

           }).AddTo(this);
        }

        /// <summary>
        /// Same rule as the small size, but compared against the large cost and paired with shop
        /// button 2.
        /// </summary>
        private void SetLargeReoveryButton(IBpShortageViewModel bpShortageViewModel)
        {
            var isCurrencyShort = bpShortageViewModel.MainCurrencyItemListNodeLargeViewModel.ItemCount < bpShortageViewModel.RequiredCurrencyInLargeBpRecovery;
            _recoverLargeBpButton.gameObject.SetActive(!isCurrencyShort);
            _transitionToShop2Button.gameObject.SetActive(isCurrencyShort);

            _recoverLargeBpButton.OnClickAsObservable().Subscribe(_ =>
            {
                ShowPopupWhichOne(bpShortageViewModel, RecoveryType.Large);

            }).AddTo(this);

            _transitionToShop2Button.OnClickAsObservable().Subscribe(_ =>
            {
                CloseAndOpenShop();
                bpShortageViewModel.OnClickTransitionToShopMainCurrency();

            }).AddTo(this);
        }
        
        /// <summary>
        /// Example: a cached BP of 0 opens the confirm popup for the chosen size, while a BP of 1
        /// or more opens the already-recovered notice instead. The recovery type is only used on
        /// the confirm path.
        /// </summary>
        private void ShowPopupWhichOne(IBpShortageViewModel bpShortageViewModel, RecoveryType recoveryType)
        {
            if (_currentBpAmount > 0)
            {
                SubscribeBpAlreadyRecoveryOkButton(bpShortageViewModel);
            }
            else
            {
                SubscribeConfirmBpRecoveryButton(bpShortageViewModel, recoveryType);
            }
        }

        private void SubscribeBpAlreadyRecoveryOkButton(IBpShortageViewModel bpShortageViewModel)
        {
            // The body text is set on the fetched transition's config before subscribing to that
            // popup's select stream.
            var popupTransition = PopupController.Instance.GetCommonPopupTransition(POPUP_ID_BP_ALREADY_RECOVERY);
            popupTransition.Config.BodyText = POPUP_BP_ALREADY_RECOVERD_BODY_TEXT;
            // The selected button type is ignored here, so any choice closes all popups, goes to
            // party selection and notifies the view model.
            SubscribePopUpSelectButton(POPUP_ID_BP_ALREADY_RECOVERY).Subscribe(_ =>
            {
                CloseAllAndOpenPartySelection();
                bpShortageViewModel.OnClickCloseButton();

            })
            .AddTo(this);
        }

        /// <summary>
        /// The transition to arena party selection runs in onNext, which FromCoroutine emits only
        /// after CloseAll finishes. Navigation therefore never overlaps the popup close.
        /// </summary>
        private void CloseAllAndOpenPartySelection()
        {
            Observable.FromCoroutine(PopupController.Instance.CloseAll)
            .Subscribe(_ =>
            {
                var transition = PopupController.Instance.GetTransition<PartySelectArenaTransition>();
                TransitionController.Instance.Transition(transition);
            })
            .AddTo(this);
        }

        /// <summary>
        /// Uses Close rather than CloseAll, and the shop transition starts only after that close
        /// coroutine completes.
        /// </summary>
        private void CloseAndOpenShop()
        {
            Observable.FromCoroutine(PopupController.Instance.Close)
            .Subscribe(closeUnit =>
            {
                var transition = PopupController.Instance.GetTransition<ShopMainCurrencyPurchaseTransition>();
                TransitionController.Instance.Transition(transition);
            })
            .AddTo(this);
        }

        private void SubscribeConfirmBpRecoveryButton(IBpShortageViewModel bpShortageViewModel, RecoveryType recoveryType)
        {
            var popupTransition = PopupController.Instance.GetCommonPopupTransition(POPUP_ID_BP_RECOVERY_CONFIRM);
            // The body text receives just the amount string, "5" or "10", from
            // GetRecoveryAmountFrom.
            popupTransition.SetBodyText(GetRecoveryAmountFrom(recoveryType));
            // Every choice closes all popups; the recovery request is sent after that only when
            // Button1 (the confirm) is pressed.
            SubscribePopUpSelectButton(POPUP_ID_BP_RECOVERY_CONFIRM).Subscribe(type =>
            {
                // The Where runs after CloseAll completes. Any button other than Button1 therefore
                // still closes everything but sends no request.
                Observable.FromCoroutine(PopupController.Instance.CloseAll).Where(_ => type == SelectType.Button1).Subscribe(_ =>
                {
                    bpShortageViewModel.OnClickBpRecoveryConfirmButton(recoveryType);
                })
                .AddTo(this);
            })
            .AddTo(this);
        }

        /// <summary>
        /// Maps each size to its display amount; any other enum value throws ArgumentException.
        /// </summary>
        private string GetRecoveryAmountFrom(RecoveryType recoveryType)
        {
            switch (recoveryType)
            {
                case RecoveryType.Small:
                    return "5";
                case RecoveryType.Large:
                    return "10";
                default:
                    throw new System.ArgumentException("指定のRecoveryTypeに該当する回復量が存在しません。");
            }
        }

        private int GetRequiredCurrencyInBpRecovery(IBpShortageViewModel bpShortageViewModel, RecoveryType recoveryType)
        {
            return recoveryType == RecoveryType.Small
                ? bpShortageViewModel.RequiredCurrencyInSmallBpRecovery
                : bpShortageViewModel.RequiredCurrencyInLargeBpRecovery;
        }
        /// <summary>
        /// Returns PopupController's select stream for the given ID. Each caller subscribes to it
        /// and ties that subscription to this view with AddTo.
        /// </summary>
        private IObservable<SelectType> SubscribePopUpSelectButton(int popupID)
        {
            return PopupController.Instance.ObservableCommonPopupSelectButton(popupID);
        }
        #endregion

        #region overrideMethod
        /// <summary>
        /// The GameObject is activated before the animation plays, so the animator runs on an
        /// active object.
        /// </summary>
        public override IEnumerator Open()
        {
            gameObject.SetActive(true);
            yield return _popupAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_OPEN);
        }

        /// <summary>
        /// The GameObject is deactivated only after the close animation has finished.
        /// </summary>
        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);
        }

        #endregion


        #region UnityMethod
        // ViewModelの初期化処理は戻り値待ちの為Start()で行う
        private void Start()
        {
            // Initialize runs for each non-null model that is set. The first one can be bound
            // before or after Start because the property replays its value.
            _viewModel.Where(x => !(x is null)).Subscribe(Initialize)
            .AddTo(this);

        }
        #endregion
    }
}
