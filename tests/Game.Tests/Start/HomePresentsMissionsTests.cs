using Xunit;

namespace Game.Tests.Start
{
    // The presents and missions jobs as the program runs them, from the home page (whose arena button,
    // locked for a new player, tells its opening condition and closes again): the present box,
    // receive all, what was received and the new unit; the choice ticket left in the box, a unit chosen
    // with it (its name shown); then the missions and one achieved mission's reward.
    public class HomePresentsMissionsTests
    {
        private const string TICKET_CARD = "PopupController/PresentMainView/PresentItemSlideList/Prefab(Clone)/PresentListCardNode/PresentListCardView(Clone)";
        private const string FIRST_CHOICE =
            "PopupController/SelectScreenView/SildeList/Prefab(Clone)/SlideListEViewNode/SelectSubjectPrefab(Clone)/CharaThmbnailNode/Prefab(Clone)/InputActionEventTrigger";

        [Fact]
        public void APlayerReceivesThePresentsAndAMissionsRewardFromTheHomePage()
        {
            var output = ProgramRun.FromTheHomePage(
                // Home: the announcements close, the locked arena button's popup closes, then the present box.
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/BattleButtonLockData/Button(Clone)",
                "--press", "PopupController/CommonPopup82/Button1",
                "--press", "PageRouter/MyPageView/PresentButtonData/Button(Clone)",
                "--press", "PopupController/PresentMainView/AllReceiveButton",
                "--press", "PopupController/ReceiptListView/OkButton",
                // The welcome unit is new: its introduction, one tap.
                "--press", "PopupController/SubPageFirstAvailableCharaView",
                // The choice ticket left in the box: its first unit chosen and taken, what it gave tapped away.
                "--press", TICKET_CARD + "/ReceiveButton",
                "--press", FIRST_CHOICE,
                "--press", "PopupController/SelectScreenView/DetermineButton",
                "--show", "PopupController/LotteryTicketGetCharacterView",
                "--press", "PopupController/LotteryTicketGetCharacterView",
                "--press", "PopupController/SelectScreenView/CloseButton",
                "--press", "PopupController/PresentMainView/CloseButton",
                // The missions: today's login mission is achieved.
                "--press", "PageRouter/MyPageView/MissionButtonData/Button(Clone)",
                "--press", "PopupController/MissionListView/DailyMissionList/SlideList/Prefab(Clone)/MissionListCardViewNode/MissionListCardView(Clone)/RewardReceiveButton",
                "--frames", "300");

            // On arrival, the operator's new gift is moved into the box before it is opened.
            ProgramRun.InOrder(output, "GET /mypage/open -> 200", "POST /distributions/receive -> 200",
                "[start] popup: CommonPopupTransition", "[start] popup: none", "[start] popup: SubPresentMainTransition", "POST /presents/receive -> 200",
                "[start] popup: SubReceiptListTransition", "[start] popup: SubPageFirstAvailableCharaTransition",
                // The ticket's choices are the server's; the unit chosen is given, its name shown.
                "GET /selectable_tickets/", "[start] popup: SelectScreenTransition", "POST /selectable_tickets/",
                "[start] popup: SubPageLotteryTicketGetCharacterTransition", "[show] PopupController/LotteryTicketGetCharacterView: Erwin",
                "[start] popup: SelectScreenTransition",
                "[start] popup: MissionListTransition", "POST /missions/daily/receive -> 200", "[start] popup: SubReceiptListTransition");
        }
    }
}
