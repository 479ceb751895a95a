/*
 * Runs a purchase confirmation popup for goods that can be a character, equipment or an item. Bind
 * stores the view model in a reactive property, and Start calls Initialize once a non-null value
 * arrives. Initialize tints the popup filter, wires the purchase, cancel and close buttons, shows
 * the matching goods node and fills the held and after-purchase currency counts. It then loads the
 * currency icon and subscribes to the view model's result streams. Each result stream configures
 * or listens to a common popup picked by ID, and sends the button choice either back to the view
 * model or to closing the PurchaseConfirmationTransition through PopupController.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Gacha;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UI.Scripts.PageTransitions.Shop;
using UI.Scripts.Settings.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.PageTransitions;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.SubPage.Shop
{
    public class PurchaseConfirmationView : Parts.Popup
    {
        //購入完了時のポップアップのPopupId
        private const int SHOW_SUCCESS_POPUP_ID = 234;
        /// <summary>
        /// {0} is the goods name and {1} its count. The color tags are rich-text markup for the
        /// Text component, and \n splits the message across lines.
        /// </summary>
        private const string SHOW_SUCCESS_BODY_FORMAT = "<color=yellow>{0}</color>×<color=yellow>{1}</color>\nを購入しました！";
        /// <summary>
        /// Adds {2} and {3} for the bonus name and count. SetShowSuccessPopupParameter passes the
        /// goods name again as {2}.
        /// </summary>
        private const string SHOW_SUCCESS_WITH_BONUS_BODY_FORMAT = "<color=yellow>{0}</color>×<color=yellow>{1}</color>\nを購入しました！\nおまけとして<color=yellow>{2}</color>×<color=yellow>{3}</color>を獲得しました！";
        //限定品だったときの購入できないというポップアップのPopupId
        private const int SHOW_OUT_OF_STOCK_FAILURE_POPUP_ID = 237;
        //キャラ充用
        private const int SHOW_CHARACTER_EXCESS_POPUP_ID = 238;
        //装備用
        private const int SHOW_EQUIPMENT_EXCESS_POPUP_ID = 239;
        //アイテム所持上限エラーのPopupId
        private const int SHOW_ITEM_EXCESS_POPUP_ID = 240;
        //キャラの解放イベントストーリーが見れますポップアップ
        private const int SHOW_RELEASE_CHARACTER_EPISODE_POPUP_ID = 308;

        //アニメーションのId
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        /// <summary>
        /// Only the close state is played; Open returns without animating.
        /// </summary>
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";
        
        /// <summary>
        /// White at 25% alpha, which Initialize hands to PopupController as the background filter
        /// color.
        /// </summary>
        private readonly Color _popupColor = new Color(1, 1, 1, 0.25f);
        
        [SerializeField, Header("アニメーション")]
        private Animator _popupAnimation = null!;
        
        /// <summary>
        /// Each goods kind has a base object that SetPurchaseNode toggles and a NodeFactory whose
        /// instance carries the list view it binds.
        /// </summary>
        [SerializeField, Header("キャラクターBase")]
        private GameObject _characterGameObject = null!;

        [SerializeField, Header("キャラクターノード")]
        private NodeFactory _characterNode = null!;

        [SerializeField, Header("装備品Base")]
        private GameObject _equipmentGameObject = null!;

        [SerializeField, Header("装備品ノード")]
        private NodeFactory _equipmentNode = null!;

        [SerializeField, Header("アイテムBase")]
        private GameObject _itemGameObject = null!;

        [SerializeField, Header("アイテムノード")]
        private NodeFactory _itemNode = null!;

        /// <summary>
        /// Visible only for Item goods, and filled from the item's description in SetPurchaseNode.
        /// </summary>
        [SerializeField, Header("商品説明テキスト")]
        private Text _descriptionText = null!;
        
        [SerializeField, Header("対価アイコン")]
        private Image _currencyIconImage = null!;
        
        [SerializeField, Header("所持対価数")]
        private Text _haveCurrencyText = null!;

        /// <summary>
        /// Shows the held count minus the required count, computed once in Initialize.
        /// </summary>
        [SerializeField, Header("購入後の所持対価数")]
        private Text _haveAfterCurrencyText = null!;

        [SerializeField, Header("購入するボタン")]
        private Button _purchaseButton = null!;

        [SerializeField, Header("キャンセルボタン")]
        private Button _cancelButton = null!;

        [SerializeField, Header("閉じるボタン")]
        private Button _closeButton = null!;
        
        
        // PresenterからViewModelを渡すまでの時間が分からない為、ViewのStart関数ではUniRxを使用してViewModelがNullの場合は処理をしない、という実装になっている
        private ReactiveProperty<IPurchaseConfirmationViewModel> _viewMode
            = new ReactiveProperty<IPurchaseConfirmationViewModel>();
        /// <summary>
        /// Presenterからバインドされた際に初期化するメソッド.
        /// </summary>
        public void Bind(IPurchaseConfirmationViewModel viewModel)
        {
            // Setting the value triggers Initialize through the chain in Start, or waits until
            // Start subscribes. Rebinding the same instance does nothing, because ReactiveProperty
            // skips unchanged values, while a new instance runs Initialize again with fresh
            // subscriptions.
            _viewMode.Value = viewModel;
        }

        /// <summary>
        /// View初期化.
        /// </summary>
        private void Initialize(IPurchaseConfirmationViewModel viewModel)
        {
            //背景の色を変える
            PopupController.Instance.ChangeFilterColor(_popupColor);
            // 購入するボタン
            _purchaseButton.OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    // The purchase itself is left to the view model. Its outcome comes back
                    // through the Show...Popup streams subscribed in SubscribePopup.
                    viewModel.OnClickPurchaseButton();
                })
                .AddTo(this);
            // キャンセルボタン
            _cancelButton.OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    //Popupを閉じる
                    PopupController.Instance.CloseStartAsCoroutine();
                })
                .AddTo(this);
            // 閉じるボタン
            _closeButton.OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    //Popupを閉じる
                    PopupController.Instance.CloseStartAsCoroutine();
                })
                .AddTo(this);
            // For Item goods, SetPurchaseNode also fills the description text that the next line
            // makes visible.
            SetPurchaseNode(viewModel);
            // 商品説明テキスト
            _descriptionText.gameObject.SetActive(viewModel.PurchaseType == GoodsType.Item);
            // 所持対価数
            _haveCurrencyText.text = viewModel.HaveCurrencyCount.ToString();
            // 購入後の所持対価数
            var haveMainCurrencyAfter = viewModel.HaveCurrencyCount - viewModel.RequireCurrencyCount;
            // A plain difference: 500 held and 120 required shows 380.
            _haveAfterCurrencyText.text = haveMainCurrencyAfter.ToString();
            // 対価アイコン
            CommonIconLoader.LoadCurrencyIconImage(viewModel.RequireCurrencyType.GetHashCode())
                .Subscribe(sprite =>
                {
                    _currencyIconImage.sprite = sprite;
                    // The icon arrives asynchronously, so the image is switched on only once a
                    // sprite has been loaded.
                    _currencyIconImage.gameObject.SetActive(true);
                }).AddTo(this);
            // The result streams are subscribed last, after the static content has been filled.
            SubscribePopup(viewModel);
        }

        /// <summary>
        /// 商品のノードを作成.
        /// </summary>
        private void SetPurchaseNode(IPurchaseConfirmationViewModel viewModel)
        {
            // Only the base for the current goods type is active. Any other type hides all three.
            _characterGameObject.SetActive(viewModel.PurchaseType == GoodsType.Character);
            _equipmentGameObject.SetActive(viewModel.PurchaseType == GoodsType.Equipment);
            _itemGameObject.SetActive(viewModel.PurchaseType == GoodsType.Item);

            switch (viewModel.PurchaseType)
            {
                case GoodsType.Character:
                    _characterNode.Instance.GetComponent<CharacterListLargeView>().Bind(viewModel.CharacterViewModel);
                    break;
                case GoodsType.Equipment:
                    _equipmentNode.Instance.GetComponent<EquipmentListLargeView>().Bind(viewModel.EquipmentViewModel);
                    break;
                case GoodsType.Item:
                    // Item goods bind the inner ItemViewModel of the item wrapper and also copy
                    // its description into the text that Initialize reveals.
                    _itemNode.Instance.GetComponent<ItemListNodeGetView>().Bind(viewModel.ItemViewModel.ItemViewModel);
                    _descriptionText.text = viewModel.ItemViewModel.DescriptionText;
                    break;
                // Other goods types bind nothing and leave the node factories untouched.
                default: break;
            }
        }

        /// <summary>
        /// ポップアップ関連の登録.
        /// </summary>
        private void SubscribePopup(IPurchaseConfirmationViewModel viewModel)
        {
            //成功した結果を表示するポップアップが表示された際の処理
            viewModel.ShowSuccessPopup.Subscribe(_ =>
            {
                // The popup text has to be set before the button stream is subscribed, so that the
                // message describes this purchase.
                SetShowSuccessPopupParameter(viewModel);

                // Each emission of ShowSuccessPopup adds another selection subscription, and any
                // button choice goes to OnClickSuccessPopup.
                PopupController.Instance.ObservableCommonPopupSelectButton(SHOW_SUCCESS_POPUP_ID)
                    .Subscribe(selectType =>
                    {
                        viewModel.OnClickSuccessPopup();
                    })
                    .AddTo(this);
            }).AddTo(this);
            //購入数上限になったため購入できなかったポップアップが表示された際の処理
            viewModel.ShowOutOfStockFailurePopup.Subscribe(_ =>
            {
                // Before listening for a choice, the first button on this popup's prefab is set to
                // the CommonSE2 sound type.
                PopupController.Instance.GetCommonPopupTransition(SHOW_OUT_OF_STOCK_FAILURE_POPUP_ID).Config.Button1.ButtonPrefab.GetComponent<ButtonController>().SetSoundType(CommonSoundType.CommonSE2);
                PopupController.Instance.ObservableCommonPopupSelectButton(SHOW_OUT_OF_STOCK_FAILURE_POPUP_ID)
                    .Subscribe(selectType =>
                    {
                        // Whichever button is chosen, the confirmation popup's transition is
                        // fetched and closed.
                        var transition = PopupController.Instance.GetTransition<PurchaseConfirmationTransition>();
                        //Popupを閉じる
                        PopupController.Instance.CloseSelectStartAsCoroutine(transition, true);
                    });
            }).AddTo(this);
            //キャラが上限になりそうなので充用 or 売却ポップアップが表示された際の処理
            viewModel.ShowCharacterExcessPopup.Subscribe(_ =>
            {
                PopupController.Instance.GetCommonPopupTransition(SHOW_CHARACTER_EXCESS_POPUP_ID);
                // The sell, enhance and close choices for the character limit are wired in
                // SetCharacterExcessPopupButton.
                SetCharacterExcessPopupButton(viewModel);
            }).AddTo(this);
            //装備が上限になりそうなので充用 or 売却ポップアップが表示された際の処理
            viewModel.ShowEquipmentExcessPopup.Subscribe(_ =>
            {
                PopupController.Instance.GetCommonPopupTransition(SHOW_EQUIPMENT_EXCESS_POPUP_ID);
                SetEquipmentExcessPopupButton(viewModel);
            }).AddTo(this);
            //アイテムが上限になりそうなので充用 or 売却ポップアップが表示された際の処理
            viewModel.ShowItemExcessPopup.Subscribe(_ =>
            {
                // Handled like the out-of-stock case: the first button gets the CommonSE2 sound,
                // and any choice closes the confirmation popup, with no sell or enhance option.
                PopupController.Instance.GetCommonPopupTransition(SHOW_ITEM_EXCESS_POPUP_ID).Config.Button1.ButtonPrefab.GetComponent<ButtonController>().SetSoundType(CommonSoundType.CommonSE2);
                PopupController.Instance.ObservableCommonPopupSelectButton(SHOW_ITEM_EXCESS_POPUP_ID)
                    .Subscribe(selectType =>
                    {
                        var transition = PopupController.Instance.GetTransition<PurchaseConfirmationTransition>();
                        //Popupを閉じる
                        PopupController.Instance.CloseSelectStartAsCoroutine(transition, true);
                    });
            }).AddTo(this);
            //同じキャラが買われた際に解放イベントストーリーが見れるようになったポップアップが表示された際の処理
            viewModel.ShowReleaseCharacterEpisodePopup.Subscribe(_ =>
            {
                PopupController.Instance.GetCommonPopupTransition(SHOW_RELEASE_CHARACTER_EPISODE_POPUP_ID);
                // The episode choice is wired in SetEpisodePopupButton.
                SetEpisodePopupButton(viewModel);
            }).AddTo(this);
        }

        private void SetCharacterExcessPopupButton(IPurchaseConfirmationViewModel viewModel)
        {
            // Button1 sells and Button2 enhances, and any other selection closes the confirmation
            // popup.
            PopupController.Instance.ObservableCommonPopupSelectButton(SHOW_CHARACTER_EXCESS_POPUP_ID)
                .Subscribe(selectType =>
                {
                    switch (selectType)
                    {
                        case SelectType.Button1:
                            viewModel.OnClickCharacterSell();
                            break;
                        case SelectType.Button2:
                            viewModel.OnClickCharacterEnhancement();
                            break;
                        default:
                            var transition = PopupController.Instance.GetTransition<PurchaseConfirmationTransition>();
                            PopupController.Instance.CloseSelectStartAsCoroutine(transition, true);
                            break;
                    }
                });
        }

        private void SetEquipmentExcessPopupButton(IPurchaseConfirmationViewModel viewModel)
        {
            // Same layout as the character case but for equipment: Button1 sells, Button2 enhances
            // and anything else closes.
            PopupController.Instance.ObservableCommonPopupSelectButton(SHOW_EQUIPMENT_EXCESS_POPUP_ID)
                .Subscribe(selectType =>
                {
                    switch (selectType)
                    {
                        case SelectType.Button1:
                            viewModel.OnClickEquipmentSell();
                            break;
                        case SelectType.Button2:
                            viewModel.OnClickEquipmentEnhancement();
                            break;
                        default:
                            var transition = PopupController.Instance.GetTransition<PurchaseConfirmationTransition>();
                            PopupController.Instance.CloseSelectStartAsCoroutine(transition, true);
                            break;
                    }
                });
        }
        
        private void SetEpisodePopupButton(IPurchaseConfirmationViewModel viewModel)
        {
            PopupController.Instance.ObservableCommonPopupSelectButton(SHOW_RELEASE_CHARACTER_EPISODE_POPUP_ID)
                .Subscribe(selectType =>
                {
                    // Only Button2 opens the episode. Button1 or any other choice closes the
                    // confirmation popup.
                    if (selectType == SelectType.Button2)
                    {
                        //キャラクター詳細画面へ遷移する
                        viewModel.OnClickEpisode();
                    }
                    else
                    {
                        var transition = PopupController.Instance.GetTransition<PurchaseConfirmationTransition>();
                        //Popupを閉じる
                        PopupController.Instance.CloseSelectStartAsCoroutine(transition, true);
                    }
                });
        }
        
        /// <summary>
        /// 購入成功時のポップアップのパラメータを設定.
        /// </summary>
        private void SetShowSuccessPopupParameter(IPurchaseConfirmationViewModel viewModel)
        {
            // The success popup's transition, whose Config is edited in place below.
            var result = PopupController.Instance.GetCommonPopupTransition(SHOW_SUCCESS_POPUP_ID);
            // Both strings stay empty for a goods type outside the three cases, so the message is
            // built with empty name and count.
            var nameString = string.Empty;
            var countString = string.Empty;
            switch (viewModel.PurchaseType)
            {
                case GoodsType.Character:
                    nameString = viewModel.CharacterViewModel.CharacterNameText;
                    countString = viewModel.CharacterViewModel.CharacterAmountText;
                    break;
                case GoodsType.Equipment:
                    nameString = viewModel.EquipmentViewModel.EquipNameText;
                    countString = viewModel.EquipmentViewModel.EquipGetNumberText;
                    break;
                case GoodsType.Item:
                    nameString = viewModel.ItemViewModel.ItemViewModel.ItemNameText;
                    countString = viewModel.ItemViewModel.ItemViewModel.ItemAmountText;
                    break;
                default: break;
            }

            // A zero bonus uses the short message. Otherwise the bonus line repeats the goods
            // name: name "Potion", count "3" and BonusCount 2 read as Potion×3 plus a bonus of
            // Potion×2.
            if (viewModel.BonusCount == 0)
            {
                result.Config.BodyText = string.Format(SHOW_SUCCESS_BODY_FORMAT, nameString, countString);
            }
            else
            {
                result.Config.BodyText =
                    string.Format(SHOW_SUCCESS_WITH_BONUS_BODY_FORMAT, nameString, countString, nameString,
                        viewModel.BonusCount);
            }

            // The callback is only stored here. When the popup invokes it with its prefab object,
            // that object's ItemGetView receives the whole view model.
            result.Config.BindForOtherPrefab = o =>
            {
                o.GetComponent<ItemGetView>().SetItemData(viewModel);
            };
        }
        
        public override IEnumerator Open()
        {
            // Ends at once without an open animation, while Close still plays the close animation.
            yield break;
            //黒い画面がないので表示しない
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            // Hidden only after the close animation has completed.
            gameObject.SetActive(false);
        }

        /// <summary>
        /// The button handlers are wired in Initialize, so none of them exist until a view model is
        /// bound. The Where filter drops the property's null starting value.
        /// </summary>
        private void Start()
        {
            // VIewModelがセットされた場合
            _viewMode.Where(x => x != null).Subscribe(Initialize).AddTo(this);
        }
    }
}
