using Xunit;

namespace Game.Tests.Start
{
    // The gacha job as the program runs it: from the home page to the gacha page, one single draw
    // through both confirmations, its show skipped, its result shown.
    public class GachaDrawTests
    {
        [Fact]
        public void APlayerDrawsOnceFromTheHomePageAndSeesTheResult()
        {
            var output = ProgramRun.FromTheHomePage(
                // Home: the announcements closed, then the gacha button.
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/GachaButton",
                // The first banner's single draw, its confirmation, what it takes, the show skipped.
                "--press", "PageRouter/GachaMainView/GachaVisualNode/Prefab(Clone)/DrawGachaButton1",
                "--press", "PopupController/GachaConfirmationView/PopupSelectionButtonGacha1PartsNode/Prefab(Clone)",
                "--press", "PopupController/ConsumptionConfirmGachaView/OkButton",
                "--press", "PopupController/GachaAnimationDesignatedView/SkipButton",
                "--frames", "300");

            Assert.Contains("-> MypageTransition -> GachaMainTransition", output);
            Assert.Contains("GET /gacha/ -> 200", output);
            // The popups in their order, the draw made between the confirmation and the show.
            ProgramRun.InOrder(output, "[start] popup: GachaConfirmationTransition", "[start] popup: ConsumptionConfirmGachaTransition",
                "POST /gacha/draw/11 -> 200", "[start] popup: GachaAnimationDesignatedTransition", "[start] popup: GachaResultTransition");
        }
    }
}
