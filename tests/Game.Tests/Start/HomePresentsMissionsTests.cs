using Xunit;

namespace Game.Tests.Start
{
    // The presents and missions jobs as the program runs them, from the home page: the present box,
    // receive all, what was received and the new unit; then the missions and one achieved mission's reward.
    public class HomePresentsMissionsTests
    {
        [Fact]
        public void APlayerReceivesThePresentsAndAMissionsRewardFromTheHomePage()
        {
            var output = ProgramRun.FromTheHomePage(
                // Home: the announcements close, then the present box.
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/PresentButtonData/Button(Clone)",
                "--press", "PopupController/PresentMainView/AllReceiveButton",
                "--press", "PopupController/ReceiptListView/OkButton",
                // The welcome unit is new: its introduction, one tap.
                "--press", "PopupController/SubPageFirstAvailableCharaView",
                "--press", "PopupController/PresentMainView/CloseButton",
                // The missions: today's login mission is achieved.
                "--press", "PageRouter/MyPageView/MissionButtonData/Button(Clone)",
                "--press", "PopupController/MissionListView/DailyMissionList/SlideList/Prefab(Clone)/MissionListCardViewNode/MissionListCardView(Clone)/RewardReceiveButton",
                "--frames", "300");

            ProgramRun.InOrder(output, "[start] popup: SubPresentMainTransition", "POST /presents/receive -> 200",
                "[start] popup: SubReceiptListTransition", "[start] popup: SubPageFirstAvailableCharaTransition",
                "[start] popup: MissionListTransition", "POST /missions/daily/receive -> 200", "[start] popup: SubReceiptListTransition");
        }
    }
}
