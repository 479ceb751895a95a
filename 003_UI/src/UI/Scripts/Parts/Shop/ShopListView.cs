/*
 * Renders one product banner in the shop list and forwards taps on its purchase button to the view
 * model. The banner shows a thumbnail chosen by goods type, the name and quantity, the price with
 * its currency icon or trade item, any purchase limits and the sales deadline. Bind drives
 * everything: it first disposes the CompositeDisposable left by any earlier bind, then runs the
 * thumbnail, icon and limit helpers and writes the remaining texts. Icon loads and the click
 * handler share that one CompositeDisposable, which is also tied to this component, so it ends
 * when the banner is destroyed. Thumbnails are instantiated under the slot in _partsNode that
 * matches the goods type.
 */
using System;
using DG.Tweening;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.UIEnum;
using UI.Scripts.Common.AssetBundle;
using Program.Scripts.Extensions;
using UI.Scripts.Utils;
using UniRx;
using Vexe.Runtime.Extensions;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Shop
{
    /// <summary>
    /// ショップ一購入バナーのView
    /// </summary>
    public class ShopListView : MonoBehaviour
    {
        /// <summary>販売期限のフォーマット</summary>
        private const string SALES_PERIOD_TIME_FORMAT = "yyyy/MM/dd HH:mm";

        /// <summary>アカウント購入制限数のフォーマット</summary>
        private const string ACCOUNT_LIMIT_TEXT_FORMAT = "{0}回のみ";

        /// <summary>表示する場所の番号：キャラ</summary>
        private const int CHARACTER = 0;

        /// <summary>表示する場所の番号：装備</summary>
        private const int EQUIPMENT = 1;

        /// <summary>表示する場所の番号：アイテム</summary>
        private const int ITEM = 2;

        /// <summary>共通サムネイル：キャラ</summary>
        [SerializeField]
        [Header("共通サムネイル：キャラ")]
        private CommonUnitThumbnail _characterThumbnail;

        /// <summary>共通サムネイル：装備</summary>
        [SerializeField]
        [Header("共通サムネイル：装備")]
        private CommonEquipmentThumbnail _equipmentThumbnail;

        /// <summary>共通サムネイル：アイテム</summary>
        [SerializeField]
        [Header("共通サムネイル：アイテム")]
        private CommonItemThumbnail _itemThumbnail;

        /// <summary>
        /// Parent slots are indexed by the CHARACTER, EQUIPMENT and ITEM constants, so the array
        /// needs at least three entries in that order.
        /// </summary>
        [SerializeField]
        [Header("表示する場所")]
        private GameObject[] _partsNode;

        /// <summary>情報アイコン</summary>
        [SerializeField]
        [Header("情報アイコン")]
        private Image _shopInfoIcon;

        /// <summary>おまけ付き情報アイコン</summary>
        [SerializeField]
        [Header("おまけ付きアイコン")]
        private Image _hasExtraGiftIcon;

        /// <summary>アカウントの購入制限の表示Base</summary>
        [SerializeField]
        [Header("アカウントの制限Base")]
        private GameObject _accountLimitGameObject;

        /// <summary>アカウントの購入制限をかけるときに表示する</summary>
        [SerializeField]
        [Header("アカウントの制限テキスト")]
        private Text _accountLimitText;

        /// <summary>商品制限の表示Base</summary>
        [SerializeField]
        [Header("制限テキストBase")]
        private GameObject _limitGameObject;

        /// <summary>商品制限をかけるときに表示するGameObject</summary>
        [SerializeField]
        [Header("制限テキスト")]
        private Text _limitText;

        /// <summary>商品の制限数テキスト</summary>
        [SerializeField]
        [Header("制限テキスト")]
        private Text _limitCountText;

        /// <summary>商品名テキスト</summary>
        [SerializeField]
        [Header("商品名テキスト")]
        private Text _nameText;

        /// <summary>商品個数</summary>
        [SerializeField]
        [Header("商品個数テキスト")]
        private Text _productNumberText;

        /// <summary>有償の時のみ購入できるときに表示するテキスト</summary>
        [SerializeField]
        [Header("有償時に表示するテキスト")]
        private Text _paidByOnlyBuyableText;

        /// <summary>対価アイコン</summary>
        [SerializeField]
        [Header("対価アイコン")]
        private Image _currencyIcon;

        /// <summary>対価個数</summary>
        [SerializeField]
        [Header("対価個数テキスト")]
        private Text _currencyNumberText;

        /// <summary>購入ボタン</summary>
        [SerializeField]
        [Header("購入するボタン")]
        private Button _purchaseButton;

        /// <summary>販売可能時間</summary>
        [SerializeField]
        [Header("購入可能日時Base")]
        private GameObject _purchaseTimeLimitGameObject;

        /// <summary>販売可能時間Time</summary>
        [SerializeField]
        [Header("購入可能日時テキスト")]
        private Text _purchaseTimeLimitText;

        /// <summary>交換アイテム用のビュー</summary>
        [SerializeField]
        [Header("交換アイテム用のビュー")]
        private ItemView _tradeItem;

        /// <summary> 購読 </summary>
        private CompositeDisposable _subscriptions;

        /// <summary> Viewで使用するViewModel </summary>
        private readonly ReactiveProperty<IShopListViewModel> _viewModel = new ReactiveProperty<IShopListViewModel>();

        /// <summary>
        /// ベースの見た目に対して商品の見た目を代入する。
        /// </summary>
        /// <param name="viewModel">ビューモデル</param>
        public void Bind(IShopListViewModel viewModel)
        {
            // Disposing the old set ends the previous click handler and any icon load still in
            // flight, so a reused banner does not report clicks or receive icons for the product
            // it held before.
            if (_subscriptions != null)
            {
                _subscriptions.Dispose();
            }

            // AddTo(this) also disposes the new set when this component is destroyed.
            _subscriptions = new CompositeDisposable().AddTo(this);
            _purchaseButton.OnClickAsObservable().Subscribe(_ => { viewModel.OnClickPurchaseButton(); })
                .AddTo(_subscriptions);
            
            // These helpers have to run after _subscriptions is recreated, because SetLoadIcon
            // adds its loads to it.
            SetInitializeThumbnail(viewModel);
            SetLoadIcon(viewModel);
            SetLimitText(viewModel);
            _nameText.text = viewModel.Name;
            // A ProductNumber of 10 shows as "×10".
            _productNumberText.text = "×" + viewModel.ProductNumber;
            _currencyNumberText.text = viewModel.RequireCurrencyCount.ToString();
            _paidByOnlyBuyableText.gameObject.SetActive(viewModel.IsPaidOnry);
            // A per-account limit of 0 means there is no limit, so the block is hidden; the text
            // is still written, and a limit of 3 fills the format with 3.
            _accountLimitGameObject.SetActive(viewModel.LimitCountPerAccount != 0);
            _accountLimitText.text = string.Format(ACCOUNT_LIMIT_TEXT_FORMAT, viewModel.LimitCountPerAccount);
            // A default DateTime marks a product with no sales deadline: the block is hidden, and
            // the early return leaves the deadline text as it was.
            _purchaseTimeLimitGameObject.SetActive(viewModel.Time != new DateTime());
            if (viewModel.Time == new DateTime())
            {
                return;
            }

            // Shown as year/month/day followed by 24-hour time, so five past two in the afternoon
            // ends in "14:05".
            _purchaseTimeLimitText.text = viewModel.Time.ToString(SALES_PERIOD_TIME_FORMAT);
        }

        /// <summary>
        /// 期限制限のテキストをセットする。
        /// </summary>
        /// <param name="viewModel">ビューモデル</param>
        private void SetLimitText(IShopListViewModel viewModel)
        {
            // A LimitBoughtCount of 0 means the product has no purchase limit, so the limit block
            // is hidden.
            var isLimit = viewModel.LimitBoughtCount != 0;
            _limitGameObject.SetActive(isLimit);
            // The display name of FormatType is itself used as the format string, so whatever
            // placeholder it holds receives LimitBoughtCount.
            var period = viewModel.FormatType.ToDisplayName();
            _limitText.text = string.Format(period, viewModel.LimitBoughtCount);
            // The bought count is wrapped in a rich-text color tag before the slash, so 2 bought
            // out of 5 reads "2/5" with the 2 highlighted.
            _limitCountText.text = "<color=#ffee33>" + viewModel.BoughtCount + "</color>/" + viewModel.LimitBoughtCount;
        }

        /// <summary>
        /// サムネイルの初期化
        /// </summary>
        /// <param name="viewModel">ビューモデル</param>
        private void SetInitializeThumbnail(IShopListViewModel viewModel)
        {
            // Currency goods reuse the item thumbnail and the item slot; any other goods type
            // creates no thumbnail at all.
            switch (viewModel.ShopThumbnailType)
            {
                case GoodsType.Character:
                    InitializeCharacterView(viewModel.CharacterThumbnail);
                    break;
                case GoodsType.Equipment:
                    InitializeEquipmentView(viewModel.EquipmentThumbnail);
                    break;
                case GoodsType.Item:
                    InitializeItemView(viewModel.ItemThumbnail);
                    break;
                case GoodsType.Currency:
                    InitializeItemView(viewModel.ItemThumbnail);
                    break;
            }
        }

        /// <summary>
        /// アイコンのロード
        /// </summary>
        /// <param name="viewModel">ビューモデル</param>
        private void SetLoadIcon(IShopListViewModel viewModel)
        {
            // Both shop icon loads go into _subscriptions, so a rebind cancels any load that has
            // not yet delivered its sprite.
            ShopIconLoader.LoadShopIconImage(viewModel.ShopInfoIconID).SubscribeToImage(_shopInfoIcon)
                .AddTo(_subscriptions);
            ShopIconLoader.LoadShopIconImage(viewModel.HasExtraGiftIconID).SubscribeToImage(_hasExtraGiftIcon)
                .AddTo(_subscriptions);
            // A trade item, when present, takes the place of the currency icon; otherwise the icon
            // is loaded with the hash code of CurrencyIconType as its ID. Only one of _tradeItem
            // and _currencyIcon is updated per bind.
            if (viewModel.CurrencyItem != null)
            {
                _tradeItem.Bind(viewModel.CurrencyItem);
            }
            else
            {
                CommonIconLoader.LoadCurrencyIconImage(viewModel.CurrencyIconType.GetHashCode())
                    .SubscribeToImage(_currencyIcon).AddTo(_subscriptions);
            }
        }

        /// <summary>
        /// キャラクターの見た目を入れる。
        /// </summary>
        private void InitializeCharacterView(ICommonCharacterThumbnailViewModel viewModel)
        {
            // The prefab copy is parented to the character slot with worldPositionStays false, so
            // it keeps its prefab-local layout inside the slot; only the second display flag is
            // true.
            var instance = Instantiate(_characterThumbnail, _partsNode[CHARACTER].transform, false);
            instance.Bind(viewModel, false, true, false);
        }

        /// <summary>
        /// 装備の見た目を入れる。
        /// </summary>
        private void InitializeEquipmentView(ICommonEquipmentThumbnailViewModel viewModel)
        {
            // Equipment goes to slot 1 and is bound with both flags false.
            var instance = Instantiate(_equipmentThumbnail, _partsNode[EQUIPMENT].transform, false);
            instance.Bind(viewModel, false, false);
        }

        /// <summary>
        /// アイテムの見た目を入れる。
        /// </summary>
        private void InitializeItemView(ICommonItemThumbnailViewModel viewModel)
        {
            // Item and currency goods share slot 2, and the thumbnail is bound with the view model
            // alone.
            var instance = Instantiate(_itemThumbnail, _partsNode[ITEM].transform, false);
            instance.Bind(viewModel);
        }
    }
}
