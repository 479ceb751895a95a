/*
 * Shows how much main currency the player holds and how far short they are of a fixed amount. It
 * lists shop goods through a ShopBuilder and opens the legal information pages. The constructor
 * subscribes to the main currency stream to keep two reactive properties current. It also
 * refreshes main currency each time the builder reports an update. The platform type is resolved
 * once at construction, while the link buttons check the platform again on each click.
 */
using Program.Scripts.Domains.Currency.Wallet;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Shop;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Shop
{
    public class LuminiteShortagePurchaseConfirmationViewModel : ILuminiteShortagePurchaseConfirmationViewModel
    {
        /// <summary>
        /// The fixed amount that the shortage is measured against.
        /// </summary>
        private const int CONSUME_STONE_AMOUNT_BY_CONTINUE = 10;

        private const string ACT_ON_SPECIFIED_COMMERCIAL_TRANSACTIONS_URL =
            "http://game-terms.example/terms/specified_commercial_transactions_google.html";

        private const string ACT_ON_SETTLEMENT_URL = "http://game-terms.example/terms/pament_services.html";
        private readonly ShopBuilder _builder;
        /// <summary>
        /// A ReactiveProperty starts at 0 and replays its latest value to new subscribers, so the
        /// view gets current figures even if it subscribes after the first currency update.
        /// </summary>
        private readonly ReactiveProperty<int> _haveMainCurrencySubject = new ReactiveProperty<int>();

        private readonly ReactiveProperty<int> _shortageMainCurrencySubject = new ReactiveProperty<int>();


        public LuminiteShortagePurchaseConfirmationViewModel(int showCaseID, GoodsGroup goodsGroup)
        {
            SetPlatform();
            // あと何ルミナイト必要か？
            ConsumableCurrencyData.Instance
                .MainCurrency
                .Subscribe(x =>
                {
                    _haveMainCurrencySubject.Value = x.TotalAmount;
                    // The shortage is clamped at zero: holding 4 gives 6, and holding 15 gives 0
                    // rather than -5.
                    var shortage = CONSUME_STONE_AMOUNT_BY_CONTINUE - x.TotalAmount;
                    _shortageMainCurrencySubject.Value = shortage < 0 ? 0 : shortage;
                });
            _builder = new ShopBuilder(showCaseID, goodsGroup);
            // SelectMany chains a main currency refresh onto each update signal. The empty
            // Subscribe only starts the chain, and its results are not used here.
            _builder.Update.SelectMany(_ => _builder
                    .WithRefleshCurrency(CurrencyType.MainCurrency)
                    .Reflesh())
                .Subscribe();
        }

        public UIEnum.PlatformType PlatformType { get; private set; }
        public IObservable<ISlideListShopViewModel> SlideListShop => _builder.SlideListViewModel;
        public IObservable<int> shortageMainCurrency => _shortageMainCurrencySubject;
        public IObservable<int> HaveMainCurrency => _haveMainCurrencySubject;

        public void OnClickActOnSettlementButton()
        {
            var settlementUrl = ACT_ON_SETTLEMENT_URL;
            // On the web platform the page opens in a new browser tab through script evaluated in
            // the hosting page; everywhere else Application.OpenURL passes it to the system.
            if (ConfigProvider.Platform.GetPlatformType() == global::PlatformType.TORVATRAWeb)
            {
                Application.ExternalEval(string.Format("window.open('{0}','_blank')", settlementUrl));
            }
            else
            {
                Application.OpenURL(settlementUrl);
            }
        }

        public void OnClickActOnSpecifiedCommercialTransactionsButton()
        {
            var specifiedCommercialTransactons = ACT_ON_SPECIFIED_COMMERCIAL_TRANSACTIONS_URL;
            // Same branching as the settlement button, aimed at the other page.
            if (ConfigProvider.Platform.GetPlatformType() == global::PlatformType.TORVATRAWeb)
            {
                Application.ExternalEval(string.Format("window.open('{0}','_blank')", specifiedCommercialTransactons));
            }
            else
            {

                Application.OpenURL(specifiedCommercialTransactons);
            }
        }

        private void SetPlatform()
        {
            // Both TORVATRA platforms map to one UI value. A platform not listed leaves
            // PlatformType at its default enum value.
            switch (ConfigProvider.Platform.GetPlatformType())
            {
                //  TORVATRA
                case global::PlatformType.TORVATRAWeb:
                case global::PlatformType.TORVATRANative:
                    PlatformType = UIEnum.PlatformType.TORVATRA;
                    break;
                //  android
                case global::PlatformType.GooglePlay:
                    PlatformType = UIEnum.PlatformType.Android;
                    break;
                //  IOS
                case global::PlatformType.AppStore:
                    PlatformType = UIEnum.PlatformType.IOS;
                    break;
            }
        }
    }
}
