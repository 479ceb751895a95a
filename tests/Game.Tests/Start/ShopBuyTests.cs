using Xunit;

namespace Game.Tests.Start
{
    // The shop job as the program runs it: from the home page to the shop, a line bought for gold
    // through its confirmation to what was bought; then the paid currency's lines, which ask for the
    // player's age before any store purchase.
    public class ShopBuyTests
    {
        [Fact]
        public void APlayerBuysALineForGoldAndIsAskedTheirAgeBeforePayingMoney()
        {
            var output = ProgramRun.FromTheHomePage(
                // Home: the announcements closed, then the shop button.
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/ShopButton",
                // The shop's item list, its first line (bought for gold), its confirmation, what was bought.
                "--press", "PageRouter/ShopMainView/MainCurrencyButtonNode/Prefab(Clone)/MainCurrencyButton",
                "--press", "PopupController/ShopMainCurrencyView/SlideListItem/Prefab(Clone)/PartsNode/ShopListView(Clone)/PurchaseButton",
                "--press", "PopupController/PurchaseConfirmationView/PurchaseButton",
                "--press", "PopupController/CommonPopup/Button1",
                // Back on the shop page, the paid currency's lines.
                "--press", "PopupController/ShopMainCurrencyView/CloseButton",
                "--press", "PageRouter/ShopMainView/MainCurrencyPurchaseButtonNode/Prefab(Clone)/MainCurrencyPurchaseButton",
                "--frames", "300");

            Assert.Contains("-> MypageTransition -> ShopMainTransition", output);
            ProgramRun.InOrder(output, "GET /shop/advertising -> 200", "[start] page: ShopMainTransition",
                "[start] popup: ShopMainCurrencyTransition",
                "POST /shop/show_cases/3/sales_items/3/check -> 200", "[start] popup: PurchaseConfirmationTransition",
                "POST /shop/show_cases/3/sales_items/3/buy -> 200", "[start] popup: CommonPopupTransition",
                "[start] popup: ShopMainCurrencyTransition", "[start] popup: none",
                "GET /shop/show_cases/4 -> 200", "[start] popup: AgeVerificationTransiton");
            // No store purchase is begun, so no payment is made.
            Assert.DoesNotContain("/payments/", output);
        }
    }
}
