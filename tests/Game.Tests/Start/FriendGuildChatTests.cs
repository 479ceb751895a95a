using System.Linq;
using Start;
using Xunit;

namespace Game.Tests.Start
{
    // Friends, guilds and chat as the program runs them from the home page, against a server
    // stand-in of the test's own, which holds the master data's other players from the start.
    public class FriendGuildChatTests
    {
        private const string FRIEND_MENU = "PageRouter/MyPageView/FriendButtonData/Button(Clone)";
        private const string SEARCH_CARD = "PageRouter/FriendSearchView/SlideListJViewNode/Prefab(Clone)/ViewNode/FriendListCardFriendSearchView(Clone)";

        [Fact]
        public void APlayerAsksOneFriendApprovesAnotherTakesBackTheFirstAndTradesGreetings()
        {
            using (var server = GameServerHost.StartNew())
            {
                var output = ProgramRun.FromTheHomePage(server,
                    "--press", "PopupController/Information/CloseButton",
                    // Search Bram by name, and ask him.
                    "--press", FRIEND_MENU,
                    "--press", "PopupController/IndexFriend/FriendSearchButton",
                    "--type", "PageRouter/FriendSearchView/FriendSearchInputFiledView", "Bram",
                    "--press", "PageRouter/FriendSearchView/FriendSearchButton",
                    "--press", SEARCH_CARD + "/FriendRequestButon",
                    "--press", "PopupController/CommonPopup112/Button2",
                    "--press", "PopupController/CommonPopup113/Button1",
                    // Aria asked this newcomer: approved.
                    "--press", "PageRouter/FriendSearchView/FriendApprovalButton",
                    "--press", "PageRouter/FriendApprovalView/SlideListView/Prefab(Clone)/ViewNode/FriendListCardFriendApprovalView(Clone)/AppriveButton",
                    "--press", "PopupController/CommonPopup119/Button2",
                    "--press", "PopupController/CommonPopup120/Button1",
                    // The request to Bram taken back.
                    "--press", "PageRouter/FriendApprovalView/FriendRequestButton",
                    "--press", "PageRouter/FriendRequestView/SlideListJViewNode/Prefab(Clone)/ViewNode/FriendListCardFriendRequestView(Clone)/CancelRequestButton",
                    "--press", "PopupController/CommonPopup115/Button2",
                    "--press", "PopupController/CommonPopup116/Button1",
                    // The friend list: Aria's greeting received, one sent back.
                    "--press", "PageRouter/FriendRequestView/FriendMainButton",
                    "--press", "PageRouter/FriendMainView/BulkReceivingButton",
                    "--press", "PopupController/CommonPopup110/Button1",
                    "--press", "PageRouter/FriendMainView/BulkSendingButton",
                    "--press", "PopupController/CommonPopup108/Button1",
                    "--frames", "100");

                ProgramRun.InOrder(output, "[start] page: FriendSearchTransition", "[start] page: FriendApprovalTransition",
                    "[start] page: FriendRequestTransition", "[start] page: FriendMainTransition");
                var store = server.Store;
                var player = store.Users.Single(u => !store.MasterPlayers.ContainsKey(u.Id));
                var aria = store.Users.Single(u => u.Name == "Aria");
                Assert.Equal(new[] { aria.Id }, player.Friends.ToArray());
                Assert.DoesNotContain(store.FriendRequests, r => r.From == player.Id || r.To == player.Id);
                // A greeting each way: one received and one sent, a point of AP each.
                Assert.Contains(player.Id, aria.GreetingsInbox);
                Assert.Empty(player.GreetingsInbox);
                Assert.Equal(store.Master.Start.Ap + 2, player.Ap);
            }
        }
        [Fact]
        public void APlayerSortsTheFriendListOpensAFriendsProfileAndUnfriends()
        {
            using (var server = GameServerHost.StartNew())
            {
                var output = ProgramRun.FromTheHomePage(server,
                    "--press", "PopupController/Information/CloseButton",
                    // Aria's request approved, then the friend list sorted by rank.
                    "--press", FRIEND_MENU,
                    "--press", "PopupController/IndexFriend/FriendApprovalButton",
                    "--press", "PageRouter/FriendApprovalView/SlideListView/Prefab(Clone)/ViewNode/FriendListCardFriendApprovalView(Clone)/AppriveButton",
                    "--press", "PopupController/CommonPopup119/Button2",
                    "--press", "PopupController/CommonPopup120/Button1",
                    "--press", "PageRouter/FriendApprovalView/FriendMainButton",
                    "--press", "PageRouter/FriendMainView/SortButton",
                    "--press", "PopupController/SortFilterFriendView/PlayerLankToggle",
                    "--press", "PopupController/SortFilterFriendView/ChangeButton",
                    // Her card opens her profile, whose button ends the friendship.
                    "--press", "PageRouter/FriendMainView/NodeFactory/Prefab(Clone)/ViewNode/FriendListCardFriendMain(Clone)/FriendInformationNode/Prefab(Clone)/InputActionEventTrigger",
                    "--press", "PopupController/OtherUserInformationView/FriendRemoveButton",
                    "--press", "PopupController/CommonPopup101/Button1",
                    "--frames", "100");

                ProgramRun.InOrder(output, "[start] page: FriendMainTransition", "[start] popup: SortFilterFriendTransition",
                    "[start] popup: none", "[start] popup: OtherUserInformationTransition", "[start] popup: CommonPopupTransition",
                    "[start] popup: OtherUserInformationTransition");
                var store = server.Store;
                var player = store.Users.Single(u => !store.MasterPlayers.ContainsKey(u.Id));
                var aria = store.Users.Single(u => u.Name == "Aria");
                Assert.Empty(player.Friends);
                Assert.DoesNotContain(player.Id, aria.Friends);
            }
        }

        [Fact]
        public void APlayerAsksToJoinOneGuildThenTakesAnotherGuildsScout()
        {
            using (var server = GameServerHost.StartNew())
            {
                var output = ProgramRun.FromTheHomePage(server,
                    "--press", "PopupController/Information/CloseButton",
                    // The office: Dawn Riders found by name, its page, a join request.
                    "--press", "PageRouter/MyPageView/GuildButton",
                    "--type", "PageRouter/GuildInfoOfficeView/SearchNameInputField", "Dawn",
                    "--press", "PageRouter/GuildInfoOfficeView/SearchButton",
                    "--press", "PageRouter/GuildInfoOfficeView/SlideList/Prefab(Clone)/ViewNode/GuildInformationOfficeCardView(Clone)/GuildInformationPartNode/Prefab(Clone)/OtherGuildButton",
                    "--press", "PopupController/OtherGuildView/JoinRequestButton",
                    "--press", "PopupController/CommonPopup206/Button1",
                    "--press", "PopupController/CommonPopup207/Button1",
                    "--press", "PopupController/OtherGuildView/CloseButton",
                    // The request among the player's applications; the detail search by name.
                    "--press", "PageRouter/GuildInfoOfficeView/ApplyingButton",
                    "--press", "PopupController/ApplyingListView/CloseButton",
                    "--press", "PageRouter/GuildInfoOfficeView/DetailSearchButton",
                    "--type", "PopupController/GuildDetailSearchView/SearchNameInputField", "Silver",
                    "--press", "PopupController/GuildDetailSearchView/SearchButton",
                    // Silver Wings' scout accepted: the player joins it.
                    "--press", "PageRouter/GuildInfoOfficeView/ScoutListButton",
                    "--press", "PopupController/ScoutListView/SlideListNodeFactory/Prefab(Clone)/PartsNode/ScoutCardView(Clone)/AcceptButton",
                    "--press", "PopupController/CommonPopup195/Button2",
                    "--press", "PopupController/CommonPopup197/Button1",
                    "--frames", "200");

                ProgramRun.InOrder(output, "[start] page: GuildTransition", "[start] popup: OtherGuildTransition",
                    "[start] popup: ApplyingListTransition", "[start] popup: GuildDetailSearchTransition",
                    "[start] popup: ScoutListTransition", "[start] page: MyGuildTransitionForUpdate");
                var store = server.Store;
                var player = store.Users.Single(u => !store.MasterPlayers.ContainsKey(u.Id));
                var silverWings = store.Guilds.Values.Single(g => g.Name == "Silver Wings");
                Assert.Equal(silverWings.Id, player.GuildId);
                Assert.Contains(player.Id, silverWings.Members);
                // Joining lets the player's other requests and scouts lapse (the request to Dawn Riders too).
                Assert.DoesNotContain(store.GuildEntries, e => e.UserId == player.Id);
                Assert.DoesNotContain(store.GuildScouts, e => e.UserId == player.Id);
            }
        }
    }
}
