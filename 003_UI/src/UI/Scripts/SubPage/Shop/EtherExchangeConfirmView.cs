/*
 * Shows a confirmation window for exchanging ether and gold for an item, filled from a bound view
 * model. Bind sets a reactive property that Start watches, so Initialize runs once a non-null view
 * model is present; Start also wires the close button on its own. Initialize binds the item list,
 * shows one of the single-cost or two-cost groups according to OnlyOneEther, fills that group's
 * current and after-exchange amounts and loads its icons asynchronously. The change button
 * forwards to the view model, whose success or failure signal opens a common popup that closes
 * back to the ether exchange transition.
 */
using System.Collections;
using UniRx;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Parts.Gacha;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Shop;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Shop
{
    /// <summary>ショップ：エーテル交換確認ウィンドウ</summary>
    public class EtherExchangeConfirmView : Parts.Popup
    {
        /// <summary>表示アニメーション</summary>
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";

        /// <summary>閉じる時のアニメーション</summary>
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        /// <summary>交換成功ポップアップID</summary>
        private const int SHOW_SUCCESS_CHANGE_POPUP_ID = 241;

        /// <summary>交換失敗ポップアップID</summary>
        private const int SHOW_FAILURE_CHANGE_POPUP_ID = 242;

        /// <summary>初項</summary>
        private const int FIRST_NUMBER = 0;

        /// <summary>2項目</summary>
        private const int SECOND_NUMBER = 1;

        /// <summary>交換成功のポップアップの本文</summary>
        private const string SHOW_SUCCESS_CHANGE_POPUP_BODY_FORMAT = "{0}　を　{1}\n獲得しました。";

        /// <summary>アイテム一覧</summary>
        [SerializeField]
        [Header("アイテム一覧")]
        private NodeFactory _itemListNode;

        /// <summary>対価が1つのグループ</summary>
        [SerializeField]
        [Header("対価が1つのグループ")]
        private GameObject _onlyOneEtherNode;

        /// <summary>対価が1つの時のエーテルアイコン</summary>
        [SerializeField]
        [Header("対価が1つの時のエーテルアイコン")]
        private Image _onlyOneEtherIconImage;

        /// <summary>対価が1つの時のエーテル数</summary>
        [SerializeField]
        [Header("対価が1つの時のエーテル数")]
        private Text _onlyOneEtherText;

        /// <summary>対価が1つの時の交換後エーテル数</summary>
        [SerializeField]
        [Header("対価が1つの時の交換後エーテル数")]
        private Text _onlyOneEtherAfterText;

        /// <summary>対価が1つの時のゴールドアイコン</summary>
        [SerializeField]
        [Header("対価が1つの時のゴールドアイコン")]
        private Image _onlyOneGoldImage;

        /// <summary>対価が1つの時のゴールド数</summary>
        [SerializeField]
        [Header("対価が1つの時のゴールド数")]
        private Text _onlyOneHaveGoldText;

        /// <summary>対価が1つの時の交換後ゴールド数</summary>
        [SerializeField]
        [Header("対価が1つの時の交換後ゴールド数")]
        private Text _onlyOneHaveGoldAfterText;

        /// <summary>対価が2つのグループ</summary>
        [SerializeField]
        [Header("対価が2つのグループ")]
        private GameObject _twoEtherNode;

        /// <summary>対価が２つの時のエーテルアイコン</summary>
        [SerializeField]
        [Header("対価が２つの時のエーテルアイコン")]
        private Image[] _twoEtherIconImage;

        /// <summary>対価が２つの時のエーテル数</summary>
        [SerializeField]
        [Header("対価が２つの時のエーテル数")]
        private Text[] _twoEtherText;

        /// <summary>対価が２つの時の交換後エーテル数</summary>
        [SerializeField]
        [Header("対価が２つの時の交換後エーテル数")]
        private Text[] _twoEtherAfterText;

        /// <summary>対価が２つの時のゴールドアイコン</summary>
        [SerializeField]
        [Header("対価が２つの時のゴールドアイコン")]
        private Image _twoGoldImage;

        /// <summary>対価が２つの時のゴールド数</summary>
        [SerializeField]
        [Header("対価が２つの時のゴールド数")]
        private Text _twoHaveGoldText;

        /// <summary>対価が２つの時の交換後ゴールド数</summary>
        [SerializeField]
        [Header("対価が２つの時の交換後ゴールド数")]
        private Text _twoHaveGoldAfterText;

        /// <summary>交換するボタン</summary>
        [SerializeField]
        [Header("交換するボタン")]
        private Button _changeButton;

        /// <summary>キャンセルボタン</summary>
        [SerializeField]
        [Header("キャンセルボタン")]
        private Button _cancelButton;

        /// <summary>アニメーション</summary>
        [SerializeField]
        [Header("アニメーション")]
        private Animator _popupAnimation;

        /// <summary>閉じるボタン</summary>
        [SerializeField]
        [Header("閉じるボタン")]
        private Button _closeButton;

        /// <summary>
        /// Holds the bound view model; a ReactiveProperty hands its current value to a new
        /// subscriber, so a Bind made before Start still reaches Initialize through the filter in
        /// Start.
        /// </summary>
        private ReactiveProperty<IEtherExchangeConfirmViewModel> _viewModel = new ReactiveProperty<IEtherExchangeConfirmViewModel>();

        /// <summary>
        /// バインドする
        /// </summary>
        /// <param name="viewModel">ビューモデル</param>
        public void Bind(IEtherExchangeConfirmViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        /// <summary>
        /// 初期化する
        /// </summary>
        /// <param name="viewModel">ビューモデル</param>
        private void Initialize(IEtherExchangeConfirmViewModel viewModel)
        {
            // アイテム一覧
            _itemListNode.Instance.GetComponent<ItemListNodeGetView>().Bind(viewModel.ItemListData);

            // オブジェクトの表示
            _onlyOneEtherNode.gameObject.SetActive(viewModel.OnlyOneEther);
            // Both groups are set from the same flag with opposite values, so exactly one of them
            // is visible.
            _twoEtherNode.gameObject.SetActive(!viewModel.OnlyOneEther);

            // エーテル交換ボタンを押した時
            SetSubscribe(viewModel);

            // Only the visible group's texts are written; SetLoadIcon checks the same flag again
            // to pick which images to load.
            if (viewModel.OnlyOneEther)
            {
                // グループの設定
                SetOnlyOneGroup(viewModel);
            }
            else
            {
                // 2つの通貨が必要なグループ
                SetTwoCurrencyGroup(viewModel);
            }
        }

        /// <summary>
        /// サブスクライブ
        /// </summary>
        /// <param name="viewModel">ビューモデル</param>
        private void SetSubscribe(IEtherExchangeConfirmViewModel viewModel)
        {
            // The exchange itself is left to the view model; this view reacts only to its success
            // and failure signals subscribed below.
            _changeButton.OnClickAsObservable().Subscribe(_ =>
            {
                viewModel.OnClickChangeButton();
            }).AddTo(this);

            // Cancel and the close button wired in Start both call the same close, so either one
            // dismisses the window without telling the view model.
            _cancelButton.OnClickAsObservable().Subscribe(_ =>
            {
                PopupController.Instance.CloseStartAsCoroutine();
            }).AddTo(this);
            
            // Subscribed inside Initialize, so the result popups are handled only after a view
            // model has been bound.
            viewModel.ShowSuccessChangePopup.Subscribe(_ =>
            {
                SetShowSuccessChangePopup(viewModel);
            }).AddTo(this);

            viewModel.ShowFailureChangePopup.Subscribe(_ =>
            {
                SetShowFailureChangePopup();
            }).AddTo(this);
        }

        /// <summary>
        /// 成功時のポップアップを表示
        /// </summary>
        /// <param name="viewModel">ビューモデル</param>
        private void SetShowSuccessChangePopup(IEtherExchangeConfirmViewModel viewModel)
        {
            // ポップアップ取得
            var commonTransition = PopupController.Instance.GetCommonPopupTransition(SHOW_SUCCESS_CHANGE_POPUP_ID);

            // 本文を変更
            var itemName = viewModel.ItemListData.ItemNameText;
            // Name and amount come from the same item list data that Initialize bound to the item
            // list node, so the popup names the item shown in the window.
            var itemAmount = viewModel.ItemListData.ItemAmountText;

            commonTransition.Config.BodyText = string.Format(SHOW_SUCCESS_CHANGE_POPUP_BODY_FORMAT, itemName, itemAmount);
            // Sets the sound of the common popup's first button prefab; the failure popup sets the
            // same sound type.
            commonTransition.Config.Button1.ButtonPrefab.GetComponent<ButtonController>().SetSoundType(CommonSoundType.CommonSE2);

            // Pressing the success popup's button closes to ShopEtherExchangeTransiton with false;
            // the failure popup does the same, so both outcomes lead back to the exchange screen.
            PopupController.Instance.ObservableCommonPopupSelectButton(SHOW_SUCCESS_CHANGE_POPUP_ID)
                .Subscribe(
                    _ =>
                    {
                        // 画面取得
                        var transition = PopupController.Instance.GetTransition<ShopEtherExchangeTransiton>();

                        // 画面先行開く
                        PopupController.Instance.CloseSelectStartAsCoroutine(transition, false);
                    }
                ).AddTo(this);
        }

        /// <summary>
        /// 失敗時のポップアップを表示
        /// </summary>
        private void SetShowFailureChangePopup()
        {
            // ポップアップ取得
            var commonTransition = PopupController.Instance.GetCommonPopupTransition(SHOW_FAILURE_CHANGE_POPUP_ID);
            // Unlike the success popup, the body text of popup 242 is left as it is configured.
            commonTransition.Config.Button1.ButtonPrefab.GetComponent<ButtonController>().SetSoundType(CommonSoundType.CommonSE2);

            // Same close-to-exchange-screen handling as the success popup.
            PopupController.Instance.ObservableCommonPopupSelectButton(SHOW_FAILURE_CHANGE_POPUP_ID)
                .Subscribe(
                    _ =>
                    {
                        // 画面取得
                        var transition = PopupController.Instance.GetTransition<ShopEtherExchangeTransiton>();

                        // 画面先行開く
                        PopupController.Instance.CloseSelectStartAsCoroutine(transition, false);
                    }
                ).AddTo(this);
        }

        /// <summary>
        /// 対価が1つのグループ
        /// </summary>
        /// <param name="viewModel">ビューモデル</param>
        private void SetOnlyOneGroup(IEtherExchangeConfirmViewModel viewModel)
        {
            // 所持エーテル
            _onlyOneEtherText.text = viewModel.HaveFirstEther.ToString();
            // The after-exchange value is owned minus required, with no clamping: owning 10 and
            // requiring 3 shows "7".
            _onlyOneEtherAfterText.text = (viewModel.HaveFirstEther - viewModel.RequireFirstEther).ToString();

            // ゴールド
            _onlyOneHaveGoldText.text = viewModel.HaveGold.ToString();
            // Gold uses the same subtraction, e.g. 500 held and 200 required shows "300".
            _onlyOneHaveGoldAfterText.text = (viewModel.HaveGold - viewModel.RequireGold).ToString();

            // 画像
            SetLoadIcon(viewModel);
        }

        /// <summary>
        /// 対価が2つのグループ
        /// </summary>
        /// <param name="viewModel">ビューモデル</param>
        private void SetTwoCurrencyGroup(IEtherExchangeConfirmViewModel viewModel)
        {
            // 所持エーテル
            _twoEtherText[FIRST_NUMBER].text = viewModel.HaveFirstEther.ToString();
            // Indices 0 and 1 address the first and second ether slots, so the two-cost text and
            // icon arrays each need at least two elements set in the Inspector.
            _twoEtherText[SECOND_NUMBER].text = viewModel.HaveSecondEther.ToString();
            _twoEtherAfterText[FIRST_NUMBER].text = (viewModel.HaveFirstEther - viewModel.RequireFirstEther).ToString();
            // Each slot subtracts its own requirement: holding 8 and 4 with requirements 2 and 1
            // shows "6" and "3".
            _twoEtherAfterText[SECOND_NUMBER].text = (viewModel.HaveSecondEther - viewModel.RequireSecondEther).ToString();

            // ゴールド
            _twoHaveGoldText.text = viewModel.HaveGold.ToString();
            _twoHaveGoldAfterText.text = (viewModel.HaveGold - viewModel.RequireGold).ToString();

            // 画像
            SetLoadIcon(viewModel);
        }

        /// <summary>
        /// 画像を読み込んで設定
        /// </summary>
        /// <param name="viewModel">ビューモデル</param>
        private void SetLoadIcon(IEtherExchangeConfirmViewModel viewModel)
        {
            // Icons load asynchronously, and each image is activated only when its sprite arrives,
            // so until then it keeps whatever active state the scene gave it.
            if (viewModel.OnlyOneEther)
            {
                // エーテル
                CommonIconLoader.LoadEvolutionItemIcon(viewModel.FirstEtherIconID)
                    .Subscribe(sprite =>
                    {
                        // 画像の切り替え
                        _onlyOneEtherIconImage.sprite = sprite;

                        // 表示に切り替え
                        _onlyOneEtherIconImage.gameObject.SetActive(true);
                    }).AddTo(this);

                // ゴールド
                CommonIconLoader.LoadGoldIcon()
                    .Subscribe(sprite =>
                    {
                        // 画像の切り替え
                        _onlyOneGoldImage.sprite = sprite;

                        // 表示に切り替え
                        _onlyOneGoldImage.gameObject.SetActive(true);
                    }).AddTo(this);

                // Returning here keeps the single-cost path from touching the two-cost images; the
                // code below runs only when two ethers are required and loads both ether icons by
                // their IDs plus the gold icon.
                return;
            }

            // エーテル：初項
            CommonIconLoader.LoadEvolutionItemIcon(viewModel.FirstEtherIconID)
                .Subscribe(sprite =>
                {
                    // 画像の切り替え
                    _twoEtherIconImage[FIRST_NUMBER].sprite = sprite;

                    // 表示に切り替え
                    _twoEtherIconImage[FIRST_NUMBER].gameObject.SetActive(true);
                }).AddTo(this);

            // エーテル：2項目
            CommonIconLoader.LoadEvolutionItemIcon(viewModel.SecondEtherIconID)
                .Subscribe(sprite =>
                {
                    // 画像の切り替え
                    _twoEtherIconImage[SECOND_NUMBER].sprite = sprite;

                    // 表示に切り替え
                    _twoEtherIconImage[SECOND_NUMBER].gameObject.SetActive(true);
                }).AddTo(this);

            // ゴールド
            CommonIconLoader.LoadGoldIcon()
                .Subscribe(sprite =>
                {
                    // 画像の切り替え
                    _twoGoldImage.sprite = sprite;

                    // 表示に切り替え
                    _twoGoldImage.gameObject.SetActive(true);
                }).AddTo(this);
        }

        /// <summary>
        /// ポップアップの表示
        /// </summary>
        /// <returns>コルーチン</returns>
        public override IEnumerator Open()
        {
            // アニメーションの開始
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        /// <summary>
        /// ポップアップの非表示
        /// </summary>
        /// <returns>コルーチン</returns>
        public override IEnumerator Close()
        {
            // アニメーションの開始
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);

            // オブジェクトを非表示にする
            gameObject.SetActive(false);
        }

        /// <summary>
        /// 閉じるボタンを押したとき
        /// </summary>
        /// <returns>IObservable</returns>
        private IObservable<Unit> OnClickCloseButton()
        {
            // The close button's click stream, subscribed once in Start whether or not a view
            // model has been bound.
            return _closeButton.OnClickAsObservable();
        }

        /// <summary>
        /// スタート処理
        /// </summary>
        private void Start()
        {
            OnClickCloseButton()
                .Subscribe(_ =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                }).AddTo(this);

            // AddTo ties these subscriptions to this component, so UniRx disposes them when its
            // GameObject is destroyed.
            _viewModel.Where(x => (x != null)).Subscribe(Initialize).AddTo(this);
        }
    }
}
