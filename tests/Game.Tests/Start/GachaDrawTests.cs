using System.Linq;
using Start;
using Xunit;

namespace Game.Tests.Start
{
    // The gacha job as the program runs it: from the home page to the gacha page, its rates opened
    // and closed, one single draw through both confirmations, its show skipped, its result shown;
    // then back home, the beginner mission the draw achieved gives its reward.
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
                    // Back home, the beginner missions: the draw's mission is achieved.
                    "--press", "PopupController/GachaResultView/PageBackButton",
                    "--press", "PageRouter/GachaMainView/CategoryPlateNode/Prefab(Clone)/MypageButton",
                    "--press", "PageRouter/MyPageView/BeginnerMissionButtonData/Button(Clone)",
                    "--press", "PopupController/MissionListView/BeginnerMissionList/SlideList/Prefab(Clone)/MissionListCardViewNode/MissionListCardView(Clone)/RewardReceiveButton",
                    "--frames", "300");

                Assert.Contains("[start] popup: EmissionRateTransition", output);
                // The drawn unit held beside the seven the player had, its 50 of the 300 gems spent; the mission's
                // evolution stone beside the two held.
                var player = server.Store.Users.Single(u => u.Name == "Player");
                Assert.Equal((8, 300 - 50, 2 + 1), (player.Units.Count, player.FreeGem, player.Items[3]));
            }
        }
    }
}
