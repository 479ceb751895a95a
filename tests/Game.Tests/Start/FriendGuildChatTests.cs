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
    }
}
