/*
 * Shows the paid-currency purchase popup: currency icon, owned amount, a slide list of shop items,
 * and the legal-notice buttons for the payment platform. Bind only stores the view model in a
 * ReactiveProperty. Start subscribes to that property and runs Initialize once a non-null model is
 * present. Initialize wires the icon, the amount text and the list, and also the platform groups
 * and the legal buttons, which call back into the view model. Closing goes through
 * PopupController, and Close deactivates the object once its animation ends.
 */
using System.Collections;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Episode;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Shop;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UnityEngine.Assertions;


namespace UI.Scripts.SubPage.Shop
{
    // The shop's payment side, not the global PlatformType the game runs on.
    using PlatformType = UI.Scripts.UIEnum.PlatformType;
    /// <summary>
    /// Must be bound through Bind. Nothing on the screen is filled until a non-null view model
    /// reaches Initialize.
    /// </summary>
    public class ShopMainCurrencyPurchaseView : Parts.Popup
    {
        /// <summary>
        /// 背景のカラー
        /// </summary>
        private static readonly Color POPUP_FILTER_COLOR = new Color(1, 1, 1, 0.25f);

        /// <summary>
        /// 対価アイコン
        /// </summary>
        [SerializeField]
        [Header("対価アイコン")]
        private Image _currencyIconImage;

        /// <summary>
        /// 所持課金通貨
        /// </summary>
        [SerializeField]
        [Header("所持課金通貨テキスト")]
        private Text _haveMainCurrencyNumberText;

        /// <summary>
        /// スライドリスト
        /// </summary>
        [SerializeField]
        [Header("スライドリスト")]
        private NodeFactory _slideList;

        /// <summary>
        /// IOSグループ
        /// </summary>
        [SerializeField]
        [Header("IOSグループ")]
        private GameObject _platformIOSNode;

        /// <summary>
        /// IOS特定商取引法ボタン
        /// </summary>
        [SerializeField]
        [Header("IOS特定商取引法ボタン")]
        private Button _actOnSettlementIOSButton;

        /// <summary>
        /// IOS資金決済法ボタン
        /// </summary>
        [SerializeField]
        [Header("IOS資金決済法ボタン")]
        private Button _actOnSpecifiedCommercialTransactionsIOSButton;

        /// <summary>
        /// Androidグループ
        /// </summary>
        [SerializeField]
        [Header("Androidグループ")]
        private GameObject _platformAndroidNode;

        /// <summary>
        /// Android資金決済法ボタン
        /// </summary>
        [SerializeField]
        [Header("Android資金決済法ボタン")]
        private Button _actOnSpecifiedCommercialTransactionsAndroidButton;

        /// <summary>
        /// DMMグループ
        /// </summary>
        [SerializeField]
        [Header("DMMグループ")]
        private GameObject _platformTORVATRANode;

        /// <summary>
        /// ポップアップ挙動アニメーション定義
        /// </summary>
        [SerializeField]
        [Header("アニメーション")]
        private Animator _popupAnimation;

        /// <summary>
        /// 閉じるボタン
        /// </summary>
        [SerializeField]
        [Header("閉じるボタン")]
        private Button _closeButton;
        
        /// <summary>
        /// ポップアップ　オープン
        /// </summary>
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";

        /// <summary>
        /// ポップアップ　閉じる
        /// </summary>
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        /// <summary>
        /// ポップアップID
        /// </summary>
        private const int POPUP_ID = 15;
        
        /// <summary>
        /// ビューモデル
        /// </summary>
        private ReactiveProperty<IShopMainCurrencyPurchaseViewModel> _viewModel =
            new ReactiveProperty<IShopMainCurrencyPurchaseViewModel>();
        
        /// <summary>
        /// Viewモデルの受け口
        /// </summary>
        /// <param name="viewModel"></param>
        public void Bind(IShopMainCurrencyPurchaseViewModel viewModel)
        {
            // Because ReactiveProperty replays its current value to new subscribers, Bind may be
            // called before or after Start. Assigning the instance already held publishes nothing,
            // so Initialize does not run again.
            _viewModel.Value = viewModel;
        }  

        /// <summary>
        /// ビューの初期化
        /// </summary>
        /// <param name="viewModel"></param>
        private void Initialize(IShopMainCurrencyPurchaseViewModel viewModel)
        {
            // The icon object is activated only when a sprite arrives, so the icon stays as it was
            // until loading succeeds.
            CommonIconLoader
                    .LoadMainCurrencyIconImage()
                    .Subscribe(sprite =>
                    {
                        _currencyIconImage.sprite = sprite;
                        _currencyIconImage.gameObject.SetActive(true);
                    })
                    .AddTo(this);

            // The text is rewritten on every value HaveMainCurrency pushes, so the shown amount
            // follows the model without a refresh call.
            viewModel.HaveMainCurrency
                .Subscribe(haveMainCurrency =>
                {
                    _haveMainCurrencyNumberText.text = haveMainCurrency.ToString();
                })
                .AddTo(this);
            
            // プラットフォームごとのオブジェクト制御
            SetShowPlatform(viewModel);
            
            // Button handlers are wired for all three legal buttons even when SetShowPlatform has
            // hidden some of them. Hidden buttons simply cannot be clicked.
            SubscribeButton(viewModel);

            // スライドリスト
            viewModel.SlideListShop
                .Subscribe(list =>
                {
                    // The SlideListShopView component is looked up on each emission and given the
                    // whole list to redraw.
                    _slideList.Instance.GetComponent<SlideListShopView>().UpdateList(list);
                })
                .AddTo(this);
        }
        
        /// <summary>
        /// ボタンイベント設定
        /// </summary>
        /// <param name="viewModel"></param>
        private void SubscribeButton(IShopMainCurrencyPurchaseViewModel viewModel)
        {
            // 特定商取引法
            _actOnSettlementIOSButton
                .OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    // Only this button calls OnClickActOnSettlementButton. The other two buttons
                    // below call the same other method, so the iOS and Android handlers behave
                    // alike.
                    viewModel.OnClickActOnSettlementButton();
                })
                .AddTo(this);
            
            // 資金決済法
            _actOnSpecifiedCommercialTransactionsAndroidButton
                .OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    viewModel.OnClickActOnSpecifiedCommercialTransactionsButton();
                })
                .AddTo(this);
            
            // 資金決済法
            _actOnSpecifiedCommercialTransactionsIOSButton
                .OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    viewModel.OnClickActOnSpecifiedCommercialTransactionsButton();
                })
                .AddTo(this);
        }

        /// <summary>
        /// プラットフォームごとのオブジェクト制御
        /// </summary>
        /// <param name="viewModel"></param>
        private void SetShowPlatform(IShopMainCurrencyPurchaseViewModel viewModel)
        {
            // Exactly one group is shown for Android, TORVATRA or iOS; any other platform value leaves
            // all three groups and all legal buttons hidden.
            var platformType = viewModel.PlatformType;

            _platformAndroidNode.SetActive( platformType == PlatformType.Android);
            _platformTORVATRANode.SetActive(platformType == PlatformType.TORVATRA);
            _platformIOSNode.SetActive(platformType == PlatformType.IOS);

            // TORVATRA shows its group but none of these three buttons. iOS gets two buttons and
            // Android gets one.
            _actOnSettlementIOSButton.gameObject.SetActive(platformType == PlatformType.IOS);
            _actOnSpecifiedCommercialTransactionsIOSButton.gameObject.SetActive(platformType == PlatformType.IOS);
            _actOnSpecifiedCommercialTransactionsAndroidButton.gameObject.SetActive(platformType == PlatformType.Android);
        }

        /// <summary>
        /// ポップアップ　開始
        /// </summary>
        /// <returns></returns>
        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        /// <summary>
        /// ポップアップ　終了
        /// </summary>
        /// <returns></returns>
        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            // The object is deactivated only after the close animation completes.
            gameObject.SetActive(false);
        }

        /// <summary>
        /// ポップアップ 閉じるボタン用ストリーム
        /// </summary>
        /// <returns></returns>
        private IObservable<Unit> OnClickCloseButton()
        {
            return _closeButton.OnClickAsObservable(30);
        }

        private void Start()
        {
            OnClickCloseButton()
                .Subscribe(_ =>
                {
                    // Closes through CloseStartAsCoroutine rather than CloseAllStartAsCoroutine,
                    // so the call is not the close-all one used by the sort popup.
                    PopupController.Instance.CloseStartAsCoroutine();
                })
                .AddTo(this);
            
            // Sets the popup background filter to white at a quarter alpha (0.25) when this popup
            // starts.
            PopupController.Instance.ChangeFilterColor(POPUP_FILTER_COLOR);
            
            // Null values are filtered out, so the model's default null never reaches Initialize.
            // Each distinct non-null model assigned later runs Initialize again.
            _viewModel.Where(x => x != null)
                    .Subscribe(Initialize)
                    .AddTo(this);
        }
    }
}
