using Xunit;

namespace Game.Tests.Start
{
    // The shop job as the program runs it: from the home page to the shop, a line bought for gold
    // through its confirmation to what was bought; then the paid currency's lines, which ask for the
    // player's age before any store purchase, and a line bought through the billing stand-in, which
    // answers unpaid: no paid currency is granted.
    public class ShopBuyTests
    {
        private const string PAID_LINE =
            "PopupController/ShopMainCurrencyPurchaseView/SlideList/Prefab(Clone)/PartsNode/ShopListView(Clone)/PurchaseButton";

        [Fact]
        public void APlayerBuysALineForGoldAndIsRefusedPaidCurrencyByTheUnpaidStore()
        {
            var output = ProgramRun.FromTheHomePage(
                // Home: the announcements closed, then the shop button.
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/ShopButton",
                // The shop's item list, its first line (bought for gold), its confirmation, what was bought.
                "--press", "PageRouter/ShopMainView/MainCurrencyButtonNode/Prefab(Clone)/MainCurrencyButton",
                "--press", "PopupController/ShopMainCurrencyView/SlideListItem/Prefab(Clone)/PartsNode/ShopListView(Clone)/PurchaseButton",
                "--press", "PopupController/PurchaseConfirmationView/PurchaseButton",
                "--press", "PopupController/CommonPopup234/Button1",
                // Back on the shop page, the paid currency's lines.
                "--press", "PopupController/ShopMainCurrencyView/CloseButton",
                "--press", "PageRouter/ShopMainView/MainCurrencyPurchaseButtonNode/Prefab(Clone)/MainCurrencyPurchaseButton",
                // The age check: a birth year 30 years back ("-" first, then this year) and April, registered.
                "--select", "PopupController/AgeVerificationView/YearsScrollRect", "31",
                "--select", "PopupController/AgeVerificationView/MonthScrollRect", "4",
                "--press", "PopupController/AgeVerificationView/RegistrationButton",
                "--press", "PopupController/CommonPopup231/Button1",
                // A paid line, twice: the first press finds the store still being set up for a player
                // who signed up in this run; the second reaches the store, which refuses it.
                "--press", PAID_LINE,
                "--press", PAID_LINE,
                "--frames", "300");

            Assert.Contains("-> MypageTransition -> ShopMainTransition", output);
            ProgramRun.InOrder(output, "GET /shop/advertising -> 200", "[start] page: ShopMainTransition",
                "[start] popup: ShopMainCurrencyTransition",
                "POST /shop/show_cases/3/sales_items/3/check -> 200", "[start] popup: PurchaseConfirmationTransition",
                "POST /shop/show_cases/3/sales_items/3/buy -> 200", "[start] popup: CommonPopupTransition",
                "[start] popup: ShopMainCurrencyTransition", "[start] popup: none",
                "GET /shop/show_cases/4 -> 200", "[start] popup: AgeVerificationTransiton",
                "POST /users/myself/birth -> 200", "[start] popup: CommonPopupTransition",
                "[start] popup: ShopMainCurrencyPurchaseTransition",
                "POST /shop/show_cases/4/sales_items/10/check -> 200", "POST /payments/google_play/confirm -> 200",
                "[課金] OnInitialized: PASS",
                "POST /shop/show_cases/4/sales_items/10/check -> 200", "POST /payments/google_play/confirm -> 200",
                "商品を購入中");
            // The store refused (its failure is logged as an exception, on the error stream): no receipt
            // reached the server, so nothing was granted, and nothing was shown as bought.
            Assert.DoesNotContain("/payments/google_play/receive", output);
            Assert.DoesNotContain("課金通貨購入終了", output);
            var afterPurchase = output.Substring(output.IndexOf("商品を購入中", System.StringComparison.Ordinal));
            Assert.DoesNotContain("[start] popup:", afterPurchase);
        }
    }
}
