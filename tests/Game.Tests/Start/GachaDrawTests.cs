using Xunit;

namespace Game.Tests.Start
{
    // The gacha job as the program runs it: from the home page to the gacha page, its rates opened
    // and closed, one single draw through both confirmations, its show skipped, its result shown; a
    // ten-draw with the gems left is refused, its popup going on to the shop; home from the shop's
    // plate, the beginner mission the draw achieved gives its reward.
    public class GachaDrawTests
    {
        [Fact]
        public void APlayerSeesTheRatesDrawsOnceAndReceivesTheBeginnerMissionForIt()
        {
            var output = ProgramRun.FromTheHomePage(
                // Home: the announcements closed, then the gacha button.
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/GachaButton",
                // The rates of the gacha shown.
                "--press", "PageRouter/GachaMainView/EmissionRateButton",
                "--press", "PopupController/EmissionRateView/CloseButton",
                // The first banner's single draw, its confirmation, what it takes, the show skipped.
                "--press", "PageRouter/GachaMainView/GachaVisualNode/Prefab(Clone)/DrawGachaButton1",
                "--press", "PopupController/GachaConfirmationView/PopupSelectionButtonGacha1PartsNode/Prefab(Clone)",
                "--press", "PopupController/ConsumptionConfirmGachaView/OkButton",
                "--press", "PopupController/GachaAnimationDesignatedView/SkipButton",
                "--press", "PopupController/GachaResultView/PageBackButton",
                // Too few gems for ten: the shop, then home, the beginner missions: the draw's mission is achieved.
                "--press", "PageRouter/GachaMainView/GachaVisualNode/Prefab(Clone)/DrawGachaButton0",
                "--press", "PopupController/CommonPopup252/Button2",
                "--press", "PageRouter/ShopMainView/CategoryPlateNode/Prefab(Clone)/MypageButton",
                "--press", "PageRouter/MyPageView/BeginnerMissionButtonData/Button(Clone)",
                "--press", "PopupController/MissionListView/BeginnerMissionList/SlideList/Prefab(Clone)/MissionListCardViewNode/MissionListCardView(Clone)/RewardReceiveButton",
                "--frames", "300");

            Assert.Contains("-> MypageTransition -> GachaMainTransition", output);
            Assert.Contains("GET /gacha/ -> 200", output);
            // The popups in their order, the draw made between the confirmation and the show.
            ProgramRun.InOrder(output, "[start] popup: EmissionRateTransition", "[start] popup: none",
                "[start] popup: GachaConfirmationTransition", "[start] popup: ConsumptionConfirmGachaTransition",
                "POST /gacha/draw/11 -> 200", "[start] popup: GachaAnimationDesignatedTransition", "[start] popup: GachaResultTransition",
                "[start] popup: CommonPopupTransition", "GachaMainTransition -> ShopMainTransition", "ShopMainTransition -> MypageTransition",
                "[start] popup: MissionListTransition",
                // The server counted the draw: the mission's reward is granted and listed.
                "POST /missions/beginner/receive -> 200", "[start] popup: SubReceiptListTransition");
        }
    }
}
