/*
 * Backs the page for buying main currency. A ShopBuilder made from the showcase ID and goods group
 * supplies the slide list, and the wallet stream supplies the owned total. Whenever the builder
 * signals an update, the list is refreshed again with the main-currency balance reloaded. Two
 * buttons open legal notice pages, and the platform from the config is mapped once, at
 * construction, to the UI platform type.
 */
using System.Linq;
using Program.Scripts.Domains.Currency.Wallet;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Shop;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Shop
{
    public class ShopMainCurrencyPurchaseViewModel : IShopMainCurrencyPurchaseViewModel
    {
        /// <summary>
        /// Notice addresses opened by the two button handlers below.
        /// </summary>
        private const string ACT_ON_SPECIFIED_COMMERCIAL_TRANSACTIONS_URL =
            "http://game-terms.example/terms/specified_commercial_transactions_google.html";

        private const string ACT_ON_SETTLEMENT_URL = "http://game-terms.example/terms/pament_services.html";

        private readonly ShopBuilder _builder;

        /// <summary>
        /// プラットフォーム
        /// </summary>
        public UIEnum.PlatformType PlatformType { get; private set; }

        public IObservable<ISlideListShopViewModel> SlideListShop => _builder.SlideListViewModel;

        /// <summary>
        /// Maps each main-currency wallet value to its TotalAmount.
        /// </summary>
        public IObservable<int> HaveMainCurrency =>
            ConsumableCurrencyData.Instance.MainCurrency
                .Select(x => x.TotalAmount);

        public ShopMainCurrencyPurchaseViewModel(int showCaseID, GoodsGroup goodsList)
        {
            SetPlatform();
            _builder = new ShopBuilder(showCaseID, goodsList);

            // Each update signal starts a refresh that first reloads the main-currency balance,
            // and SelectMany flattens the refreshes into one subscription.
            _builder.Update
                .SelectMany(_ => _builder.WithRefleshCurrency(CurrencyType.MainCurrency)
                    .Reflesh())
                .Subscribe();
        }

        /// <summary>
        /// 資金決済法に関する表示をタップした時に外部URLへ飛ばすように
        /// </summary>
        public void OnClickActOnSettlementButton()
        {
            var url = ACT_ON_SETTLEMENT_URL;
            // TORVATRAWeb runs in a browser, so the link opens in a new tab through JavaScript instead
            // of OpenURL.
            if (ConfigProvider.Platform.GetPlatformType() == global::PlatformType.TORVATRAWeb)
            {
                UnityEngine.Application.ExternalEval($"window.open('{url}','_blank')");
                return;
            }

            UnityEngine.Application.OpenURL(url);
        }

        /// <summary>
        /// 特定商取引法に関する表示ボタンを押したときの挙動
        /// </summary>
        public void OnClickActOnSpecifiedCommercialTransactionsButton()
        {
            var url = ACT_ON_SPECIFIED_COMMERCIAL_TRANSACTIONS_URL;
            // Same branching as the settlement button, but with the commercial transactions
            // address.
            if (ConfigProvider.Platform.GetPlatformType() == global::PlatformType.TORVATRAWeb)
            {
                UnityEngine.Application.ExternalEval($"window.open('{url}','_blank')");
                return;
            }

            UnityEngine.Application.OpenURL(url);
        }

        private void SetPlatform()
        {
            // Web and native TORVATRA both map to TORVATRA. Any other platform value leaves
            // PlatformType at its default.
            switch (ConfigProvider.Platform.GetPlatformType())
            {
                case global::PlatformType.TORVATRAWeb:
                case global::PlatformType.TORVATRANative:
                    PlatformType = global::UI.Scripts.UIEnum.PlatformType.TORVATRA;
                    break;
                case global::PlatformType.GooglePlay:
                    PlatformType = global::UI.Scripts.UIEnum.PlatformType.Android;
                    break;
                case global::PlatformType.AppStore:
                    PlatformType = global::UI.Scripts.UIEnum.PlatformType.IOS;
                    break;
            }
        }
    }
}
