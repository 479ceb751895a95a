using System.Linq;
using Start;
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
            using (var server = GameServerHost.StartNew())
            {
                var output = ProgramRun.FromTheHomePage(server,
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

                ProgramRun.InOrder(output, "[start] popup: EmissionRateTransition", "[start] popup: GachaResultTransition",
                    "[start] popup: CommonPopupTransition", "GachaMainTransition -> ShopMainTransition", "ShopMainTransition -> MypageTransition");
                // The drawn unit held beside the seven the player had, its 50 of the 300 gems spent (the ten draw
                // refused); the mission's evolution stone beside the two held.
                var player = server.Store.Users.Single(u => u.Name == "Player");
                Assert.Equal((8, 300 - 50, 2 + 1), (player.Units.Count, player.FreeGem, player.Items[3]));
            }
        }
    }
}
