/*
 * Shows how much main currency is short and how much is held, along with a shop slide list and
 * legal-notice buttons chosen by payment platform. A presenter hands over the view model through
 * Bind, which stores it in a reactive property. Start waits for a non-null value there and then
 * calls Initialize, so Bind may be called before or after Start. Initialize connects the
 * view-model streams to the labels and the slide list, shows the platform group and routes the
 * legal buttons to view-model handlers. Each subscription is tied to this component with AddTo,
 * and Close plays its animation before hiding the object.
 */
#nullable enable
using System.Collections;
using DG.Tweening;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.Parts.Shop;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UI.Scripts.UIEnum;
using UI.Scripts.Parts;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UI.Scripts.Settings.Sound;
using WebSocketSharp;

namespace UI.Scripts.SubPage.Shop
{
    // The shop's payment side, not the global PlatformType the game runs on.
    using PlatformType = UI.Scripts.UIEnum.PlatformType;
    public class LuminiteShortagePurchaseConfirmationView : Parts.Popup
    {
        //アニメーションのId
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        /// <summary>
        /// Animator state names that Open and Close pass to PlayAsync.
        /// </summary>
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        [SerializeField, Header("対価アイコン")]
        private Text _shortageMainCurrencyText = null!;

        [SerializeField, Header("所持課金通貨テキスト")]
        private Text _haveMainCurrencyNumberText =null!;

        [SerializeField, Header("スライドリスト")]
        private NodeFactory _slideList = null!;

        [SerializeField, Header("IOSグループ")]
        private GameObject _platformIOSNode = null!;

        [SerializeField, Header("IOS特定商取引法ボタン")]
        private Button _actOnSpecifiedCommercialTransactionsIOSButton = null!;
        
        [SerializeField, Header("IOS資金決済法ボタン")]
        private Button _actOnSettlementIOSButton = null!;
        
        [SerializeField, Header("Androidグループ")]
        private GameObject _platformAndroidNode = null!;

        [SerializeField, Header("Android特定商取引法ボタン")]
        private Button _actOnSpecifiedCommercialTransactionsAndroidButton = null!;
        
        [SerializeField, Header("DMMグループ")]
        private GameObject _platformTORVATRANode = null!;

        [SerializeField, Header("アニメーション")]
        private Animator _popupAnimation = null!;
        
        [SerializeField, Header("閉じるボタン")]
        private Button _closeButton = null!;

        
        // PresenterからViewModelを渡すまでの時間が分からない為、ViewのStart関数ではUniRxを使用してViewModelがNullの場合は処理をしない、という実装になっている
        private ReactiveProperty<ILuminiteShortagePurchaseConfirmationViewModel> _viewModel =
            new ReactiveProperty<ILuminiteShortagePurchaseConfirmationViewModel>();
        /// <summary>
        /// Presenterからバインドされた際に初期化するメソッド.
        /// </summary>
        public void Bind(ILuminiteShortagePurchaseConfirmationViewModel viewModel)
        {
            // Setting the value feeds the Where/Subscribe chain built in Start. If Start has not
            // run yet, the property holds the value and delivers it once Start subscribes. Binding
            // the same instance again does not re-run Initialize, because ReactiveProperty skips
            // unchanged values. A different instance runs Initialize again and adds a second set
            // of subscriptions.
            _viewModel.Value = viewModel;
        }

        /// <summary>
        /// View初期化.
        /// </summary>
        private void Initialize(ILuminiteShortagePurchaseConfirmationViewModel viewModel)
        {
            // 不足対価
            viewModel.shortageMainCurrency.Subscribe(shortageMainCurrency =>
            {
                // IsNullOrEmpty is the string extension from WebSocketSharp. A shortfall of zero
                // or less is written as "0" only when the label already holds text, so -40 over
                // "120" becomes "0". The return keeps the raw value from overwriting it, and a
                // positive shortfall such as 250 is written as "250".
                if (shortageMainCurrency <= 0 && !_shortageMainCurrencyText.text.IsNullOrEmpty())
                {
                    _shortageMainCurrencyText.text = "0";
                    return;
                }

                _shortageMainCurrencyText.text = shortageMainCurrency.ToString();
            }).AddTo(this);
            // 所持課金通貨
            viewModel.HaveMainCurrency.Subscribe(haveMainCurrency =>
            {
                _haveMainCurrencyNumberText.text = haveMainCurrency.ToString();
            }).AddTo(this);
            // プラットフォームごとにアイテム表示を切り替え
            SetShowPlatform(viewModel);
            // ボタン登録
            SubscribeButton(viewModel);

            // スライドリストの更新
            viewModel.SlideListShop.Subscribe(
                list =>
                {
                    // The node's SlideListShopView is looked up again on each emission, and each
                    // new list is passed whole to UpdateList.
                    _slideList.Instance.GetComponent<SlideListShopView>().UpdateList(list);
                })
                .AddTo(this);
        }

        /// <summary>
        /// プラットフォーム毎の表示判定
        /// </summary>
        /// <param name="viewModel">ViewModel</param>
        private void SetShowPlatform(ILuminiteShortagePurchaseConfirmationViewModel viewModel)
        {
            // プラットフォーム取得
            var platformType = viewModel.PlatformType;
            
            // プラットフォーム毎のアイテムを切り替える
            _platformAndroidNode.SetActive(platformType == PlatformType.Android);
            // Exactly one group is shown for PlatformIOS, Android or TORVATRA. Any other platform value
            // hides all three.
            _platformTORVATRANode.SetActive(platformType == PlatformType.TORVATRA);
            _platformIOSNode.SetActive(platformType == PlatformType.IOS);
            
            // 個別のボタンも切り替える
            _actOnSettlementIOSButton.gameObject.SetActive(platformType == PlatformType.IOS);
            // The TORVATRA group has no legal buttons of its own. iOS gets both the settlement act and
            // the commercial transactions buttons, while Android gets only the commercial
            // transactions button.
            _actOnSpecifiedCommercialTransactionsIOSButton.gameObject.SetActive(platformType == PlatformType.IOS);
            _actOnSpecifiedCommercialTransactionsAndroidButton.gameObject.SetActive(platformType == PlatformType.Android);
        }

        /// <summary>
        /// ボタン押下時のViewModel処理
        /// </summary>
        /// <param name="viewModel">ViewModel</param>
        private void SubscribeButton(ILuminiteShortagePurchaseConfirmationViewModel viewModel)
        {
            // IOS資金決済法ボタン
            _actOnSettlementIOSButton.OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    // 資金決済法ボタンを押下
                    viewModel.OnClickActOnSettlementButton();
                })
                .AddTo(this);

            // Android特定商取引法ボタン
            _actOnSpecifiedCommercialTransactionsAndroidButton.OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    // 特定商取引法ボタンを押下
                    viewModel.OnClickActOnSpecifiedCommercialTransactionsButton();
                })
                .AddTo(this);

            // IOS特定商取引法ボタン
            _actOnSpecifiedCommercialTransactionsIOSButton.OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    // 特定商取引法ボタンを押下
                    viewModel.OnClickActOnSpecifiedCommercialTransactionsButton();
                })
                .AddTo(this);
        }
        
        public override IEnumerator Open()
        {
            // The coroutine finishes only after the open animation has played, because it waits on
            // PlayAsync.
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            // Deactivation waits for the close animation to end; hiding first would cut the
            // animation off.
            gameObject.SetActive(false);
        }

        // 閉じるボタン押下
        private IObservable<Unit> OnClickCloseButton()
        {
            return _closeButton.OnClickAsObservable(30);
        }

        /// <summary>
        /// The close button is wired here without waiting for a view model, so the popup can be
        /// closed even before Bind is called. The Where filter drops the property's null starting
        /// value, so Initialize never receives null.
        /// </summary>
        private void Start()
        {
            // 閉じるボタン押下時
            OnClickCloseButton().Subscribe(_ =>
            {
                // Closing is requested from the shared PopupController instead of by calling this
                // view's Close directly.
                PopupController.Instance.CloseStartAsCoroutine();
            }).AddTo(this);
            
            // VIewModelがセットされた場合
            _viewModel.Where(x => x != null).Subscribe(Initialize).AddTo(this);
        }
    }
}
