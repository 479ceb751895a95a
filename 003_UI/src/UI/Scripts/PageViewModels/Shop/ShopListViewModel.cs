/*
 * Backs one row of a shop list. The constructor copies a goods entry's thumbnail, price, sale
 * window, purchase limits and icons into read-only properties, and the purchase button drives the
 * buy flow. Pressing it shows a loading overlay and asks the server whether the goods can be
 * bought, and the answer is routed by currency. Real money and TORVATRA points check function
 * blockades and then start a payment, after which the list owner is notified and a success popup
 * opens. Other currencies either open a shortage popup or hand off to a purchase confirmation
 * popup.
 */
using System;
using System.Linq;
using Program.Scripts.Components.FunctionBlockade;
using Program.Scripts.Components.Shop;
using Program.Scripts.Domains.Currency.Wallet;
using Program.Scripts.Domains.FunctionBlockade;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Shop;
using Program.Scripts.Domains.Shop.Currency;
using Program.Scripts.Utils;
using UI.Scripts.Common.Popup;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Shop;
using UI.Scripts.PageViewModels.PartsViewModels;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using Event = Program.Scripts.Domains.Event.Event;
using Item = Program.Scripts.Domains.Item.Item;
using ShopItemThumbnailViewModel = UI.Scripts.PageViewModels.Shop.ShopItemThumbnailViewModel;

namespace UI.Scripts.PageViewModels.Shop
{
    public class ShopListViewModel : IShopListViewModel
    {
        public ICommonCharacterThumbnailViewModel CharacterThumbnail { get; private set; }

        public ICommonEquipmentThumbnailViewModel EquipmentThumbnail { get; private set; }

        public ICommonItemThumbnailViewModel ItemThumbnail { get; private set; }

        public GoodsType ShopThumbnailType { get; private set; }

        public DateTime Time { get; private set; }

        public int ProductNumber { get; private set; }

        public string Name { get; private set; }

        public int DiscountNumber { get; private set; } = 0;

        /// <summary>
        /// True only for main-currency prices whose unpaid portion is zero. It is set in
        /// SetCurrency and stays false for every other currency.
        /// </summary>
        public bool IsPaidOnry { get; private set; }

        public TimeLimitTextFormatType FormatType { get; private set; }

        public int BoughtCount { get; private set; }

        public int LimitBoughtCount { get; private set; }

        public CurrencyType CurrencyIconType { get; private set; }

        public IItemViewModel CurrencyItem { get; private set; }

        public int RequireCurrencyCount { get; private set; }

        /// <summary>
        /// Owned amount of the price's currency, filled in SetCurrency. It stays 0 for guild
        /// points, real money, TORVATRA points and trade items.
        /// </summary>
        private int _havingCurrencyCount = 0;

        /// <summary>
        /// IDs of the common popups used by the purchase flow. Each ID is also used to subscribe to
        /// that popup's button selection.
        /// </summary>
        private const int SHOW_EXCEEDING_LIMIT_POPUP_ID = 233;
        private const int SHOW_SUCCESS_POPUP_ID = 234;
        private const int SHOW_MAIN_CURRENCY_SHORTAGE_POPUP_ID = 235;
        private const int SHOW_CURRENCY_SHORTAGE_POPUP_ID = 236;

        /// <summary>
        /// Arguments are {0} item name and {1} count. The bonus variant adds {2} bonus item name
        /// and {3} bonus count.
        /// </summary>
        private const string SHOW_SUCCESS_BODY_FORMAT =
            "<color=yellow>{0}</color>×<color=yellow>{1}</color>\nを購入しました！";

        private const string SHOW_SUCCESS_WITH_BONUS_BODY_FORMAT =
            "<color=yellow>{0}</color>×<color=yellow>{1}</color>\nを購入しました！\nおまけとして<color=yellow>{2}</color>×<color=yellow>{3}</color>を獲得しました！";

        /// <summary>
        /// {0} is the paid and {1} the unpaid main-currency amount, both read from the wallet when
        /// the popup opens.
        /// </summary>
        private const string SHOW_MAIN_CURRENCY_SHORTAGE_BODY_FORMAT =
            "宝星石が不足しているため、\n商品を購入することができません。\n有償宝星石　所持数　{0}個\n無償宝星石　所持数　{1}個";

        public string ShopInfoIconID { get; private set; }
        public string HasExtraGiftIconID { get; private set; }
        public int LimitCountPerAccount { get; private set; }

        /// <summary>
        /// Kept for the server check, the payment and the confirmation popup. These fields are
        /// protected so that subclasses overriding OpenPurchaseConfirmationPopup can use them.
        /// </summary>
        protected readonly Program.Scripts.Domains.Shop.Goods _goods;
        protected readonly int _showCaseID;
        /// <summary>
        /// Receives a Unit after a completed payment so the list owner is told to update. It is
        /// also handed to the confirmation popup.
        /// </summary>
        protected readonly UniRx.IObserver<Unit> _updateShopList;

        public ShopListViewModel(int showCaseID, Program.Scripts.Domains.Shop.Goods goods, UniRx.IObserver<Unit> updateShopList)
        {
            // SetShopThumbnailType fills Name and one of the three thumbnail properties.
            // SetCurrency fills the price, the owned amount and, for trade items, CurrencyItem.
            SetShopThumbnailType(goods.GoodsContents);
            SetCurrency(goods.Currency);

            CurrencyIconType = goods.Currency.CurrencyType;

            Time = goods.SalesEndTime.EndTime;

            // SetPopupBodyText reports this same DiscountCount as the bonus quantity in the
            // success message.
            DiscountNumber = goods.GoodsContents.DiscountCount;

            FormatType = goods.LimitedSale.Type;
            BoughtCount = goods.LimitedSale.CurrentCount;
            LimitBoughtCount = goods.LimitedSale.LimitedCount;
            LimitCountPerAccount = goods.LimitedSale.AccountLimitedCount;

            ProductNumber = goods.GoodsContents.Currentcount;

            ShopInfoIconID = goods.GoodsContents.ShopInfoIconID;
            HasExtraGiftIconID = goods.GoodsContents.HasExtraGiftIconID;

            _goods = goods;
            _showCaseID = showCaseID;
            _updateShopList = updateShopList;
        }

        /// <summary>
        /// メイン通貨のウォレットを取得
        /// </summary>
        private MainCurrencyWallet _mainCurrency => ConsumableCurrencyData.Instance.MainCurrency.Value;

        /// <summary>
        /// Read from the current wallet on each access, so the shortage popup shows the amounts at
        /// the moment it opens.
        /// </summary>
        private int _unpaidCurrencyQuantity => _mainCurrency.UnpaidAmount;

        private int _paidCurrencyQuantity => _mainCurrency.PaidAmount;

        private void SetShopThumbnailType(GoodsContents goodsContents)
        {
            ShopThumbnailType = goodsContents.Type;
            // Item goods get a touchable thumbnail and currency goods a non-touchable one, both
            // built from the Item field. Any other type leaves every thumbnail and Name null.
            switch (ShopThumbnailType)
            {
                case GoodsType.Character:
                    CharacterThumbnail =
                        new ShopCharacterThumbnailViewModel(goodsContents.Character, true, false);
                    Name = goodsContents.Character.Name;
                    break;
                case GoodsType.Equipment:
                    EquipmentThumbnail =
                        new ShopEquipmentThumbnailViewModel(goodsContents.Equipment, true, false);
                    Name = goodsContents.Equipment.Name;
                    break;
                case GoodsType.Item:
                    ItemThumbnail = new ShopItemThumbnailViewModel(goodsContents.Item, true);
                    Name = goodsContents.Item.Name;
                    break;
                case GoodsType.Currency:
                    ItemThumbnail = new ShopItemThumbnailViewModel(goodsContents.Item, false);
                    Name = goodsContents.Item.Name;
                    break;
            }
        }

        private void SetCurrency(Program.Scripts.Domains.Shop.Currency.Currency currency)
        {
            // Each case reads the price from the matching currency field. Only gold, main
            // currency, sub currency and arena points also read the owned amount.
            switch (currency.CurrencyType)
            {
                case CurrencyType.Gold:
                    RequireCurrencyCount = currency.Gold.Value;
                    _havingCurrencyCount = ConsumableCurrencyData.Instance.Gold.Value.Value;
                    break;
                case CurrencyType.MainCurrency:
                    // The main-currency price is its Sum, and the owned amount is the wallet's
                    // TotalAmount.
                    RequireCurrencyCount = currency.MainCurrency.Sum;
                    _havingCurrencyCount = ConsumableCurrencyData.Instance.MainCurrency.Value.TotalAmount;
                    IsPaidOnry = currency.MainCurrency.UnpaidMainCurrency.Value == 0;
                    break;
                case CurrencyType.SubCurrency:
                    RequireCurrencyCount = currency.SubCurrency.Value;
                    _havingCurrencyCount = ConsumableCurrencyData.Instance.SubCurrency.Value.Value;
                    break;
                case CurrencyType.ArenaPoint:
                    RequireCurrencyCount = currency.ArenaPoint.Value;
                    _havingCurrencyCount = ConsumableCurrencyData.Instance.ArenaPoint.Value.Value;
                    break;
                case CurrencyType.GuildPoint:
                    RequireCurrencyCount = currency.GuildPoint.Value;
                    break;
                case CurrencyType.RealMoney:
                    RequireCurrencyCount = currency.RealMoney.Value;
                    break;
                case CurrencyType.TORVATRAPoint:
                    RequireCurrencyCount = currency.TORVATRAPoint.Value;
                    break;
                case CurrencyType.TradeItem:
                    RequireCurrencyCount = currency.TradeItem.Amount;

                    // Trade-item prices also expose the required item through CurrencyItem.
                    CurrencyItem =
                        new ItemViewModel(currency.TradeItem, true);
                    break;
            }
        }

        public void OnClickPurchaseButton()
        {
            // Ended later by whichever path finishes the flow: a failed check, a shortage, the
            // limit, a blockade or payment completion.
            LoadingShortTransition.StartLoading(true);

            GoodsComponent
                .GetInstance()
                .CheckGoods(_showCaseID, _goods.SalesItemID)
                .Subscribe(
                    OnGoodsChecked,
                    ex =>
                    {
                        LoadingShortTransition.EndLoading(null);
                        UnityEngine.Debug.LogException(ex);
                    }
                );
        }

        protected virtual void OpenPurchaseConfirmationPopup()
        {
            var transition = PopupController.Instance.GetTransition<PurchaseConfirmationTransition>();
            // Hands the popup the same showcase ID, goods and update observer this row holds.
            transition.Bind(_showCaseID, _goods, _updateShopList);

            SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);
        }

        private void ShowLimitReachedPopup()
        {
            // The returned transition is not kept, and its config is not changed here.
            PopupController.Instance
                .GetCommonPopupTransition(SHOW_EXCEEDING_LIMIT_POPUP_ID);

            PopupController.Instance.ObservableCommonPopupSelectButton(SHOW_EXCEEDING_LIMIT_POPUP_ID)
                .Subscribe(selectType => { PopupController.Instance.CloseAllStartAsCoroutine(); });
        }

        private void ShowPurchaseSuccessPopup(Program.Scripts.Domains.Shop.Goods goods)
        {
            var popupTransition = PopupController.Instance.GetCommonPopupTransition(SHOW_SUCCESS_POPUP_ID);

            SetPopupBodyText(goods, popupTransition);

            // ItemGetView on the popup's prefab object is filled from this row view model.
            popupTransition.Config.BindForOtherPrefab = o =>
            {
                o.GetComponent<ItemGetView>()
                    .SetItemData(this);
            };

            PopupController.Instance.ObservableCommonPopupSelectButton(SHOW_SUCCESS_POPUP_ID)
                .Subscribe(selectType =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                });

            // The RealMoney value is read whatever the currency; this popup is only reached after
            // a real-money or TORVATRA point payment.
            AdjustController.TrackCurrencyEvent(goods.SalesItemID, goods.Currency.RealMoney.Value);
        }

        private void ShowMainCurrencyShortagePopup()
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(SHOW_MAIN_CURRENCY_SHORTAGE_POPUP_ID);

            // Example: a wallet holding 120 paid and 30 unpaid fills the message with 120 first
            // and then 30.
            transition.Config.BodyText =
                string.Format(SHOW_MAIN_CURRENCY_SHORTAGE_BODY_FORMAT, _paidCurrencyQuantity, _unpaidCurrencyQuantity);

            PopupController.Instance.ObservableCommonPopupSelectButton(SHOW_MAIN_CURRENCY_SHORTAGE_POPUP_ID)
                .Subscribe(selectType =>
                {
                    //トランジション時のタイミング調整
                    if (selectType is SelectType.Button2)
                    {
                        // CloseAll runs as a coroutine, and the transition to the main-currency
                        // purchase page starts only when it emits. Any other button plays a sound
                        // and closes just this popup.
                        Observable.FromCoroutine(() => PopupController.Instance.CloseAll(), false)
                            .Subscribe(
                                _ =>
                                {
                                    var nextTransition = PopupController.Instance
                                        .GetTransition<ShopMainCurrencyPurchaseTransition>();

                                    SingletonMonoBehaviour<TransitionController>.Instance
                                        .Transition(nextTransition);
                                });
                    }
                    else
                    {
                        SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE2);

                        PopupController.Instance.CloseStartAsCoroutine();
                    }
                });
        }

        private void ShowCurrencyShortagePopup()
        {
            // Only the button selection of popup 236 is handled here. Any choice plays a sound and
            // closes the popup.
            PopupController.Instance.ObservableCommonPopupSelectButton(SHOW_CURRENCY_SHORTAGE_POPUP_ID)
                .Subscribe(selectType =>
                {
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE2);

                    PopupController.Instance.CloseStartAsCoroutine();
                });
        }

        private void SetPopupBodyText(Program.Scripts.Domains.Shop.Goods goods, CommonPopupTransition transition)
        {
            // Example: item X with Currentcount 10 and DiscountCount 0 gives the plain message
            // X×10. With DiscountCount 2 the bonus message adds X×2, reusing the same item name.
            if (goods.GoodsContents.DiscountCount == 0)
            {
                transition.Config.BodyText = string.Format(
                    SHOW_SUCCESS_BODY_FORMAT,
                    goods.GoodsContents.Item.Name,
                    goods.GoodsContents.Currentcount)
                ;
                return;
            }

            transition.Config.BodyText = string.Format(
                SHOW_SUCCESS_WITH_BONUS_BODY_FORMAT,
                goods.GoodsContents.Item.Name,
                goods.GoodsContents.Currentcount,
                goods.GoodsContents.Item.Name,
                goods.GoodsContents.DiscountCount)
            ;
        }

        private void OnGoodsChecked(CheckSalesItemResult result)
        {
            // For real money and TORVATRA points a false CanBuy means the purchase limit was hit; for
            // other currencies it means a shortage.
            if (CurrencyIconType == CurrencyType.RealMoney || CurrencyIconType ==
                CurrencyType.TORVATRAPoint)
            {
                OnGoodsCheckedRealMoneyAndTorvatraPoint(result);
                return;
            }

            OnGoodsCheckedOther(result);
        }

        private void OnGoodsCheckedRealMoneyAndTorvatraPoint(CheckSalesItemResult result)
        {
            // When the check refuses the purchase, no blockade lookup or payment takes place.
            if (!result.CanBuy)
            {
                ShowLimitReachedPopup();

                LoadingShortTransition.EndLoading(null);
                return;
            }

            // The blockade lookup is flattened with the payment observable, so one subscription
            // handles errors from both.
            GetFunctionBlockadeComponent.Instance.GetFunctionBlockadeList()
                .SelectMany(info =>
                {
                    // A blocked payment shows the shop blockade popup, ends the overlay and emits
                    // a single Unit without paying.
                    if (info.IsBlockPayment())
                    {
                        BlockadeFunctionPopup.OpenFunctionBlockadePopupB(BlockadePopupType.Shop);

                        LoadingShortTransition.EndLoading(null);

                        return Observable.ReturnUnit();
                    }

                    // Each purchase makes a new payment component from the factory.
                    // OnPaymentFinished runs on every value BeginPayment emits.
                    var paymentComponent = Program.Scripts.Components.Payment.PaymentComponentFactory.Make();

                    return paymentComponent.BeginPayment(_goods)
                        .Do(_ => OnPaymentFinished())
                        .AsUnitObservable();
                })
                .Subscribe(
                    _ => { },
                    ex =>
                    {
                        LoadingShortTransition.EndLoading(null);
                        UnityEngine.Debug.LogException(ex);
                    }
                );
        }

        private void OnGoodsCheckedOther(CheckSalesItemResult result)
        {
            // The loading overlay is ended on the shortage path and stays on for the confirm path;
            // only the caller's popups follow.
            if (!result.CanBuy)
            {
                // The main-currency popup has a button leading to the main-currency purchase page.
                // Other currencies get the simpler popup.
                if (_goods.Currency.CurrencyType == CurrencyType.MainCurrency)
                {
                    ShowMainCurrencyShortagePopup();
                }
                else
                {
                    ShowCurrencyShortagePopup();
                }

                LoadingShortTransition.EndLoading(null);
                return;
            }

            OpenPurchaseConfirmationPopup();
        }

        /// <summary>
        /// Runs in this order: the overlay ends, the list owner is notified, and then the success
        /// popup opens.
        /// </summary>
        private void OnPaymentFinished()
        {
            UnityEngine.Debug.Log("課金通貨購入終了");

            LoadingShortTransition.EndLoading(null);

            _updateShopList.OnNext(Unit.Default);

            ShowPurchaseSuccessPopup(_goods);
        }
    }
}
