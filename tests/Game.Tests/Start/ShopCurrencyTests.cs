using Xunit;

namespace Game.Tests.Start
{
    // The sub-currency and arena-coin shops as the program runs them: a new player holds 15 of the
    // sub-currency and 6 arena coins; a line of each shop is bought (10 and 5), what was bought is
    // shown, and the same line asked for again finds too little left, which the shop tells.
    public class ShopCurrencyTests
    {
        private const string SUB_CURRENCY_LINE =
            "PopupController/ShopSubCurrencyView/SlideListSummonTicketNode/Prefab(Clone)/PartsNode/ShopListView(Clone)/PurchaseButton";
        private const string ARENA_COIN_LINE =
            "PopupController/ShopArenaCoinView/SlideListSummonTicketNode/Prefab(Clone)/PartsNode/ShopListView(Clone)/PurchaseButton";

        [Fact]
        public void APlayerBuysALineOfEachShopAndIsToldTooLittleIsLeftForASecond()
        {
            var output = ProgramRun.FromTheHomePage(
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/ShopButton",
                // The sub-currency shop: its ticket line bought, what it gave tapped away, the line again.
                "--press", "PageRouter/ShopMainView/SubCurrencyButtonNode/Prefab(Clone)/SubCurrencyButton",
                "--press", SUB_CURRENCY_LINE,
                "--press", "PopupController/PurchaseConfirmationView/PurchaseButton",
                "--press", "PopupController/LotteryTicketGetItemView",
                "--press", "PopupController/PurchaseConfirmationView/CloseButton",
                "--press", SUB_CURRENCY_LINE,
                "--press", "PopupController/CommonPopup236/Button1",
                // The choice ticket's line: what it offers, the first choice's detail.
                "--press", "PopupController/ShopSubCurrencyView/SlideListSummonTicketNode/Prefab(Clone)/PartsNode/ShopListView(Clone)[1]/ItemNode/ItemThumbnail(Clone)/InputActionEventTrigger",
                "--press", "PopupController/SelectScreenView/SildeList/Prefab(Clone)/SlideListEViewNode/SelectSubjectPrefab(Clone)/CharaThmbnailNode/Prefab(Clone)/InputActionEventTrigger",
                "--show", "PopupController/SelectScreenView/CharacterDetailView",
                "--press", "PopupController/SelectScreenView/CloseButton",
                "--press", "PopupController/ShopSubCurrencyView/CloseButton",
                // The arena-coin shop, the same way.
                "--press", "PageRouter/ShopMainView/ArenaCoinButtonNode/Prefab(Clone)/ArenaCoinButton",
                "--press", ARENA_COIN_LINE,
                "--press", "PopupController/PurchaseConfirmationView/PurchaseButton",
                "--press", "PopupController/LotteryTicketGetItemView",
                "--press", "PopupController/PurchaseConfirmationView/CloseButton",
                "--show", "PopupController/ShopArenaCoinView/HaveCurrencyNumberText",
                "--press", ARENA_COIN_LINE,
                "--press", "PopupController/CommonPopup236/Button1",
                "--frames", "300");

            ProgramRun.InOrder(output, "GET /shop/show_cases/5 -> 200", "[start] popup: ShopSubCurrencyTransition",
                "POST /shop/show_cases/5/sales_items/20/check -> 200", "[start] popup: PurchaseConfirmationTransition",
                "POST /shop/show_cases/5/sales_items/20/buy -> 200", "[start] popup: SubPageLotteryTicketGetItemTransition",
                // 5 left of 15: the check refuses, and the shop tells of too little currency.
                "POST /shop/show_cases/5/sales_items/20/check -> 200", "[start] popup: CommonPopupTransition",
                "[start] popup: ShopSubCurrencyTransition",
                // The ticket (of rarity 4) offers the units of its rarity, first Dalia.
                "GET /selectable_tickets/selection/7 -> 200", "[start] popup: SelectScreenTransition",
                "[show] PopupController/SelectScreenView/CharacterDetailView: Dalia", "[start] popup: ShopSubCurrencyTransition",
                "GET /shop/show_cases/7 -> 200", "[start] popup: ShopArenaCoinTransition",
                "POST /shop/show_cases/7/sales_items/30/buy -> 200", "[start] popup: SubPageLotteryTicketGetItemTransition",
                // 1 coin left of 6, as the shop shows it.
                "[show] PopupController/ShopArenaCoinView/HaveCurrencyNumberText: 1\n",
                "POST /shop/show_cases/7/sales_items/30/check -> 200", "[start] popup: CommonPopupTransition",
                "[start] popup: ShopArenaCoinTransition");
            // Only the two lines asked for with enough left were bought.
            Assert.Equal(2, output.Split("/buy -> 200").Length - 1);
        }
    }
}
