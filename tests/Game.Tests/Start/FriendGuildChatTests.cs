using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using App.Models;
using Program.Scripts.Components.Communication;
using ProtoBuf;
using Start;
using Xunit;

namespace Game.Tests.Start
{
    // Friends, guilds and chat as the program runs them from the home page, against a server
    // stand-in of the test's own, which holds the master data's other players from the start.
    public class FriendGuildChatTests
    {
        /// <summary>
        /// The home page's friend button. Several runs below press it as their first step into the
        /// friend pages.
        /// </summary>
        private const string FRIEND_MENU = "PageRouter/MyPageView/FriendButtonData/Button(Clone)";
        /// <summary>
        /// The first card in the friend search results. Both the request button and the profile
        /// trigger sit under it, so the paths below append to this one.
        /// </summary>
        private const string SEARCH_CARD = "PageRouter/FriendSearchView/SlideListJViewNode/Prefab(Clone)/ViewNode/FriendListCardFriendSearchView(Clone)";

        /// <summary>
        /// Ends with Aria as the only friend, no pending request on either side, and one greeting
        /// delivered each way.
        /// </summary>
        [Fact]
        public void APlayerAsksOneFriendApprovesAnotherTakesBackTheFirstAndTradesGreetings()
        {
            // A new host per test gives each run a store built fresh from the master data, so one
            // test's friends, guilds or chat lines cannot reach another.
            using (var server = GameServerHost.StartNew())
            {
                // Each flag is followed by its own arguments: one path for --press and --show, a
                // path and then the text for --type, and a count for --frames. The order of
                // presses is the order the program receives them.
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

                // The four friend pages must appear in this order, matching the order in which the
                // presses open them.
                ProgramRun.InOrder(output, "[start] page: FriendSearchTransition", "[start] page: FriendApprovalTransition",
                    "[start] page: FriendRequestTransition", "[start] page: FriendMainTransition");
                // The store is read after the run, while the host is still inside the using block.
                var store = server.Store;
                // The player is the one user whose Id is not a key of MasterPlayers, meaning the
                // account the run created rather than one of the master data's players.
                var player = store.Users.Single(u => !store.MasterPlayers.ContainsKey(u.Id));
                // The user named Aria is taken from the store itself rather than from a constant,
                // so her Id matches whatever the store assigned.
                var aria = store.Users.Single(u => u.Name == "Aria");
                // The list must be exactly Aria's Id. Bram is not in it, because his request was
                // taken back before he answered.
                Assert.Equal(new[] { aria.Id }, player.Friends.ToArray());
                // No request from or to the player may remain: Aria's was used up by its approval
                // and Bram's by its cancel.
                Assert.DoesNotContain(store.FriendRequests, r => r.From == player.Id || r.To == player.Id);
                // A greeting each way: one received and one sent, a point of AP each.
                Assert.Contains(player.Id, aria.GreetingsInbox);
                // The bulk receive emptied the player's inbox.
                Assert.Empty(player.GreetingsInbox);
                // The expected value is built from the master data's starting AP rather than a
                // literal. If the start AP were 20, the player must hold 22 after the two
                // greetings.
                Assert.Equal(store.Master.Start.Ap + 2, player.Ap);
            }
        }
        /// <summary>
        /// Keeps no host, because only the program's output is checked.
        /// </summary>
        [Fact]
        public void ABlankNameIsNotSearchedFor()
        {
            // The typed name is three spaces, so it is blank without being empty.
            var output = ProgramRun.RefusingTheLastPress(
                "--press", "PopupController/Information/CloseButton",
                "--press", FRIEND_MENU,
                "--press", "PopupController/IndexFriend/FriendSearchButton",
                "--type", "PageRouter/FriendSearchView/FriendSearchInputFiledView", "   ",
                "--press", "PageRouter/FriendSearchView/FriendSearchButton");

            // The search button stays off for a name of blanks: no search reaches the server.
            Assert.Contains("[start] page: FriendSearchTransition", output);
            // The output logs server requests as a method and a path. The missing search POST
            // shows that the blank name never left the program.
            Assert.DoesNotContain("POST /friend/search", output);
        }

        /// <summary>
        /// Ends with the friendship gone on both sides, after a sort and the friend's profile and
        /// parties have been opened.
        /// </summary>
        [Fact]
        public void APlayerSortsTheFriendListOpensAFriendsProfileAndPartiesAndUnfriends()
        {
            // A fresh host, so Aria's request to the newcomer is there to approve.
            using (var server = GameServerHost.StartNew())
            {
                // The profile opens from the sorted list's first card, which must be Aria's,
                // because she is the only friend.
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
                    // Her card opens her profile: her parties (quest, then arena), then the friendship ended.
                    "--press", "PageRouter/FriendMainView/NodeFactory/Prefab(Clone)/ViewNode/FriendListCardFriendMain(Clone)/FriendInformationNode/Prefab(Clone)/InputActionEventTrigger",
                    "--press", "PopupController/OtherUserInformationView/PartyInformationButton",
                    "--press", "PopupController/PartyInformationView/ArenaPartyButton",
                    "--press", "PopupController/PartyInformationView/CloseButton",
                    "--press", "PopupController/OtherUserInformationView/FriendRemoveButton",
                    "--press", "PopupController/CommonPopup101/Button1",
                    "--frames", "100");

                // OtherUserInformationTransition is listed three times: once when the card opens
                // the profile, again after the party popup closes, and again after the removal's
                // common popup. The profile comes back each time a popup opened from it closes.
                ProgramRun.InOrder(output, "[start] page: FriendMainTransition", "[start] popup: SortFilterFriendTransition",
                    "[start] popup: none", "[start] popup: OtherUserInformationTransition", "[start] popup: PartyInformationTransition",
                    "[start] popup: OtherUserInformationTransition", "[start] popup: CommonPopupTransition",
                    "[start] popup: OtherUserInformationTransition");
                // Read after the run, with the host still open.
                var store = server.Store;
                var player = store.Users.Single(u => !store.MasterPlayers.ContainsKey(u.Id));
                var aria = store.Users.Single(u => u.Name == "Aria");
                // The player's friend list is empty after the removal.
                Assert.Empty(player.Friends);
                // Aria's list no longer holds the player either, so the removal acts on both
                // sides.
                Assert.DoesNotContain(player.Id, aria.Friends);
            }
        }

        /// <summary>
        /// Checks the profile after a removal through the input log only; the store is not read.
        /// </summary>
        [Fact]
        public void AnUnfriendedPlayersProfileOffersAFriendRequestAgain()
        {
            // A fresh host, so there is a request from Aria to approve.
            using (var server = GameServerHost.StartNew())
            {
                // Aria's request approved, her profile opened from the friend list, the friendship ended.
                var output = ProgramRun.FromTheHomePage(server,
                    "--press", "PopupController/Information/CloseButton",
                    "--press", FRIEND_MENU,
                    "--press", "PopupController/IndexFriend/FriendApprovalButton",
                    "--press", "PageRouter/FriendApprovalView/SlideListView/Prefab(Clone)/ViewNode/FriendListCardFriendApprovalView(Clone)/AppriveButton",
                    "--press", "PopupController/CommonPopup119/Button2",
                    "--press", "PopupController/CommonPopup120/Button1",
                    "--press", "PageRouter/FriendApprovalView/FriendMainButton",
                    "--press", "PageRouter/FriendMainView/NodeFactory/Prefab(Clone)/ViewNode/FriendListCardFriendMain(Clone)/FriendInformationNode/Prefab(Clone)/InputActionEventTrigger",
                    "--press", "PopupController/OtherUserInformationView/FriendRemoveButton",
                    "--press", "PopupController/CommonPopup101/Button1",
                    // The profile now offers the friend request instead of the removal.
                    "--press", "PopupController/OtherUserInformationView/FriendRequestButton",
                    "--frames", "100");

                // The log must show the press on the profile's request button after the removal's
                // confirm.
                ProgramRun.InOrder(output, "[input] press PopupController/CommonPopup101/Button1",
                    "[input] press PopupController/OtherUserInformationView/FriendRequestButton");
            }
        }

        /// <summary>
        /// Ends with the player in Silver Wings, with every other join request and scout of the
        /// player gone, including the earlier request to Dawn Riders.
        /// </summary>
        [Fact]
        public void APlayerAsksToJoinOneGuildThenTakesAnotherGuildsScout()
        {
            // A fresh host, whose master data holds both guilds and Silver Wings' scout.
            using (var server = GameServerHost.StartNew())
            {
                // Only part of the name is typed, so the search is expected to find Dawn Riders
                // from "Dawn".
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
                    // The request among the player's applications; the detail search by auto-approval, play style and time.
                    "--press", "PageRouter/GuildInfoOfficeView/ApplyingButton",
                    "--press", "PopupController/ApplyingListView/CloseButton",
                    "--press", "PageRouter/GuildInfoOfficeView/DetailSearchButton",
                    "--press", "PopupController/GuildDetailSearchView/AutoApprovalMap/ON",
                    "--press", "PopupController/GuildDetailSearchView/GuildPlayStyleMap/Biginner",
                    "--press", "PopupController/GuildDetailSearchView/ActivityTimeMap/Night",
                    "--press", "PopupController/GuildDetailSearchView/SearchButton",
                    "--show", "PageRouter/GuildInfoOfficeView/SlideList",
                    // Silver Wings' scout accepted: the player joins it.
                    "--press", "PageRouter/GuildInfoOfficeView/ScoutListButton",
                    "--press", "PopupController/ScoutListView/SlideListNodeFactory/Prefab(Clone)/PartsNode/ScoutCardView(Clone)/AcceptButton",
                    "--press", "PopupController/CommonPopup195/Button2",
                    "--press", "PopupController/CommonPopup197/Button1",
                    "--frames", "200");

                // The guild list's show line must end with a newline straight after this row, so a
                // second guild returned by the detail search would fail the match.
                ProgramRun.InOrder(output, "[start] page: GuildTransition", "[start] popup: OtherGuildTransition",
                    "[start] popup: ApplyingListTransition", "[start] popup: GuildDetailSearchTransition",
                    // Silver Wings alone takes members at once, plays with beginners and at night.
                    "[show] PageRouter/GuildInfoOfficeView/SlideList: Silver Wings | Aria | 2" + System.Environment.NewLine,
                    "[start] popup: ScoutListTransition", "[start] page: MyGuildTransitionForUpdate");
                // Read after the run, with the host still open.
                var store = server.Store;
                // Picked out as the only user who is not one of the master data's players.
                var player = store.Users.Single(u => !store.MasterPlayers.ContainsKey(u.Id));
                // Single also fails if the store holds no guild by that name, or more than one.
                var silverWings = store.Guilds.Values.Single(g => g.Name == "Silver Wings");
                // Membership is checked on both sides: the player's GuildId here, and the guild's
                // member list next.
                Assert.Equal(silverWings.Id, player.GuildId);
                // The guild's member list holds the player's Id.
                Assert.Contains(player.Id, silverWings.Members);
                // Joining lets the player's other requests and scouts lapse (the request to Dawn Riders too).
                Assert.DoesNotContain(store.GuildEntries, e => e.UserId == player.Id);
                // The accepted scout is gone too, not only the other guilds' scouts.
                Assert.DoesNotContain(store.GuildScouts, e => e.UserId == player.Id);
            }
        }

        /// <summary>
        /// Takes a join request back and sends it again, then checks that the store holds one
        /// entry, not two.
        /// </summary>
        [Fact]
        public void AJoinRequestTakenBackAndSentAgainIsSentOnce()
        {
            // A fresh host, so the player has no earlier entry with Dawn Riders.
            using (var server = GameServerHost.StartNew())
            {
                // The same search and request as the test above, then a cancel and a second
                // request from the same popup.
                var output = ProgramRun.FromTheHomePage(server,
                    "--press", "PopupController/Information/CloseButton",
                    "--press", "PageRouter/MyPageView/GuildButton",
                    "--type", "PageRouter/GuildInfoOfficeView/SearchNameInputField", "Dawn",
                    "--press", "PageRouter/GuildInfoOfficeView/SearchButton",
                    "--press", "PageRouter/GuildInfoOfficeView/SlideList/Prefab(Clone)/ViewNode/GuildInformationOfficeCardView(Clone)/GuildInformationPartNode/Prefab(Clone)/OtherGuildButton",
                    "--press", "PopupController/OtherGuildView/JoinRequestButton",
                    "--press", "PopupController/CommonPopup206/Button1",
                    "--press", "PopupController/CommonPopup207/Button1",
                    // The page's buttons set up again after each answer: the request taken back, then sent again.
                    "--press", "PopupController/OtherGuildView/JoinRequestCancelButton",
                    "--press", "PopupController/CommonPopup209/Button1",
                    "--press", "PopupController/CommonPopup210/Button1",
                    "--press", "PopupController/OtherGuildView/JoinRequestButton",
                    "--press", "PopupController/CommonPopup206/Button1",
                    "--press", "PopupController/CommonPopup207/Button1",
                    "--frames", "200");

                // Sent once, so its success popup opens (twice sent, the second is refused with an error popup).
                ProgramRun.InOrder(output, "[input] press PopupController/CommonPopup210/Button1",
                    "[input] press PopupController/CommonPopup206/Button1", "[input] press PopupController/CommonPopup207/Button1");
                // Read after the run, with the host still open.
                var store = server.Store;
                // The user who is not one of the master data's players.
                var player = store.Users.Single(u => !store.MasterPlayers.ContainsKey(u.Id));
                // Looked up by name, so the entry check below matches on the store's own guild Id.
                var dawnRiders = store.Guilds.Values.Single(g => g.Name == "Dawn Riders");
                // Assert.Single matches on both the player and the guild. A request left over from
                // before the cancel, next to the new one, would make two entries and fail.
                Assert.Single(store.GuildEntries, e => e.UserId == player.Id && e.GuildId == dawnRiders.Id);
            }
        }

        /// <summary>
        /// Keeps no host. The member order is read from the output alone.
        /// </summary>
        [Fact]
        public void AJoinedGuildsPageListsItsMembersInItsOpeningOrder()
        {
            // Silver Wings' scout taken: its page opens on the default sort, ascending (the order toggle on).
            var output = ProgramRun.FromTheHomePage(
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/GuildButton",
                "--press", "PageRouter/GuildInfoOfficeView/ScoutListButton",
                "--press", "PopupController/ScoutListView/SlideListNodeFactory/Prefab(Clone)/PartsNode/ScoutCardView(Clone)/AcceptButton",
                "--press", "PopupController/CommonPopup195/Button2",
                "--press", "PopupController/CommonPopup197/Button1",
                "--show", "PageRouter/MyGuildView",
                "--frames", "100");

            // The .* parts allow other fields between the rows. The rows must come as Player, Dain
            // and Aria, with the values 1, 4 and 12 in that order, after the Default sort label.
            Assert.Matches(@"\| Default \| Player \| 1 \|.* \| Dain \| 4 \|.* \| Aria \| 12 \|", output);
        }

        /// <summary>
        /// A guild the player founds, followed by Bram's profile opened from the friend search.
        /// </summary>
        [Fact]
        public void AMasterSeesAPlayersJoinRequestOnHisProfileNotAScout()
        {
            // A guild founded (Bram asks to join it), then Bram's profile from the friend search.
            var output = ProgramRun.FromTheHomePage(
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/GuildButton",
                "--press", "PageRouter/GuildInfoOfficeView/FormedAGuildButton",
                "--type", "PopupController/GuildFormationView/GuildNameInputField", "Guild1",
                "--press", "PopupController/GuildFormationView/EstablishButton",
                "--press", "PopupController/CommonPopup204/Button1",
                "--press", "PageRouter/MyGuildView/CategoryPlateNode/Prefab(Clone)/MypageButton",
                "--press", FRIEND_MENU,
                "--press", "PopupController/IndexFriend/FriendSearchButton",
                "--type", "PageRouter/FriendSearchView/FriendSearchInputFiledView", "Bram",
                "--press", "PageRouter/FriendSearchView/FriendSearchButton",
                "--press", SEARCH_CARD + "/FriendInformationViewNode/FriendInformationView(Clone)/InputActionEventTrigger",
                // His request's button is shown (the scout button is not).
                "--press", "PopupController/OtherUserInformationView/OtherUserGuildInformationView/SubscriptionRequestGuild",
                "--frames", "100");

            // The check only shows that the profile popup opened. The final press on the guild
            // join-request button under the profile depends on that button being there.
            Assert.Contains("[start] popup: OtherUserInformationTransition", output);
        }
        /// <summary>
        /// A guild room where another member answers the player live, then a personal line to a
        /// friend. Checked through the shown text and the store's chat lines.
        /// </summary>
        [Fact]
        public void APlayerTalksInTheGuildsRoomWhileAMemberAnswersAndTalksToAFriend()
        {
            // A fresh host per test, as above.
            using (var server = GameServerHost.StartNew())
            {
                // Dain, of Silver Wings, answers the player's first line in the guild's room once it has
                // gone out, through the server as his own client would.
                var store = server.Store;
                // A token the store issues for Dain, used as the bearer header when his answer is
                // posted.
                var dainToken = store.IssueToken(store.Users.Single(u => u.Name == "Dain"));
                // Stays null until the answer is posted. This is what keeps the answer to a single
                // post.
                Task answer = null;
                // The handler runs on each push, with the room and the messages pushed. Dain's own
                // Welcome is pushed too, and the null check on answer keeps it from posting again.
                store.ChatSockets.Pushed += (room, messages) =>
                {
                    // Only the first message of a push is looked at. The as cast yields null for
                    // any other message type, such as the personal line to Aria, so the ?. makes
                    // those pushes skip the post instead of throwing.
                    if (answer == null && (messages[0] as ChatGuildMessage)?.message == "Hello")
                    {
                        // The task is not awaited. The post runs while the program keeps running
                        // its frames, and its result shows only through the Welcome line the later
                        // checks look for.
                        answer = PostToTheGuild(server, dainToken, "Welcome");
                    }
                };
                // Approving Aria first gives the player a friend, which the personal chat at the
                // end needs.
                var output = ProgramRun.FromTheHomePage(server,
                    "--press", "PopupController/Information/CloseButton",
                    // A friend (Aria's request approved), and Silver Wings' scout taken: her guild.
                    "--press", FRIEND_MENU,
                    "--press", "PopupController/IndexFriend/FriendApprovalButton",
                    "--press", "PageRouter/FriendApprovalView/SlideListView/Prefab(Clone)/ViewNode/FriendListCardFriendApprovalView(Clone)/AppriveButton",
                    "--press", "PopupController/CommonPopup119/Button2",
                    "--press", "PopupController/CommonPopup120/Button1",
                    "--press", "PageRouter/FriendApprovalView/CategoryPlateFriendMainPartsNode/Prefab(Clone)/MypageButton",
                    "--press", "PageRouter/MyPageView/GuildButton",
                    "--press", "PageRouter/GuildInfoOfficeView/ScoutListButton",
                    "--press", "PopupController/ScoutListView/SlideListNodeFactory/Prefab(Clone)/PartsNode/ScoutCardView(Clone)/AcceptButton",
                    "--press", "PopupController/CommonPopup195/Button2",
                    "--press", "PopupController/CommonPopup197/Button1",
                    "--press", "PageRouter/MyGuildView/CategoryPlateNode/Prefab(Clone)/MypageButton",
                    // Chat: a line to the guild; Dain's answer shows up in the open room.
                    "--press", "PageRouter/MyPageView/ChatButtonData/Button(Clone)",
                    "--press", "PopupController/ChatMainView/GuildChatButton",
                    "--type", "PopupController/ChatListView/MessagePlateView/InputField", "Hello",
                    "--press", "PopupController/ChatListView/MessagePlateView/SendingButton",
                    "--show", GUILD_LINES + "/ChatInformationOpponentView(Clone)",
                    "--show", GUILD_LINES,
                    // The room closed and opened again (its lines read back), then Aria chosen and a line to her.
                    "--press", "PopupController/ChatListView/CloseButton",
                    "--press", "PopupController/ChatMainView/GuildChatButton",
                    "--show", GUILD_LINES,
                    "--press", "PopupController/ChatListView/CloseButton",
                    "--press", "PopupController/ChatMainView/ChatOpponentSelectionButton",
                    "--press", "PopupController/ChatSelectView/FriendSlideListChatListPartsNode/Prefab(Clone)/ChatListPartsNode/ChatSelectInfomationView(Clone)/InputActionEventTrigger",
                    "--type", "PopupController/ChatListView/MessagePlateView/InputField", "Hi",
                    "--press", "PopupController/ChatListView/MessagePlateView/SendingButton",
                    "--show", PERSONAL_LINE,
                    "--frames", "100");

                // ChatListTransition appears three times: the guild room, the guild room reopened,
                // and the personal room with Aria.
                ProgramRun.InOrder(output, "[start] popup: ChatMainTransition", "[start] popup: ChatListTransition",
                    "[show] " + GUILD_LINES + ": ", "[start] popup: ChatMainTransition", "[start] popup: ChatListTransition",
                    "[start] popup: ChatSelectTransition", "[start] popup: ChatListTransition");
                // The lines were pushed to the open rooms: the player's own and Dain's answer, and the line to Aria.
                // Opened again, the room lists its lines from the server as they came live: the latest at the bottom.
                var shown = output.Split('\n').Where(l => l.StartsWith("[show] " + GUILD_LINES + ": ")).ToList();
                // The filter requires ": " straight after the node's path. So the earlier --show
                // of its ChatInformationOpponentView child does not count, and exactly the two
                // shows of the whole room remain: one live and one after reopening.
                Assert.Equal(2, shown.Count);
                // The room reopened from the server must show exactly what the live pushes built.
                Assert.Equal(shown[0], shown[1]);
                // Hello must come before Welcome on the shown line, with the latest line at the
                // bottom.
                Assert.Matches(@"Player \| Hello.*Dain \| Welcome", shown[1]);
                // The personal room shows the player's own line.
                Assert.Contains("[show] " + PERSONAL_LINE + ": Player | Hi", output);
                // The user who is not one of the master data's players.
                var player = store.Users.Single(u => !store.MasterPlayers.ContainsKey(u.Id));
                // Her Id is needed to check the personal line's room.
                var aria = store.Users.Single(u => u.Name == "Aria");
                // Looked up by name, for the guild checks below.
                var silverWings = store.Guilds.Values.Single(g => g.Name == "Silver Wings");
                // The scout was taken, so the player is in Silver Wings.
                Assert.Equal(silverWings.Id, player.GuildId);
                // Guild lines are the store's chat lines that carry the guild's Id, in the order
                // the store holds them.
                var guildLines = store.Chat.Where(l => l.GuildId == silverWings.Id).ToList();
                // The store holds exactly the two guild lines, with the player's first and Dain's
                // answer second.
                Assert.Equal(new[] { "Hello", "Welcome" }, guildLines.Select(l => l.Message).ToArray());
                // The first line must come from the player, not from Dain.
                Assert.Equal(player.Id, guildLines[0].From);
                // Opened again, the room read its lines from the server and marked them read up to the last.
                Assert.True(player.ChatRead[-player.GuildId] >= guildLines[1].Id);
                // A personal line carries GuildId 0, and exactly one such line must be in the
                // store.
                var personalLine = Assert.Single(store.Chat, l => l.GuildId == 0);
                // That line's text is what was typed to Aria.
                Assert.Equal("Hi", personalLine.Message);
                // The room Id holds the two users' Ids as first × 100000 + second. For Ids 12 and
                // 345 that gives 1200345, which splits back into 12 and 345. Aria may stand on
                // either side, so the order of the pair does not matter.
                Assert.Contains(aria.Id, new[] { personalLine.RoomId / 100000, personalLine.RoomId % 100000 });
            }
        }

        /// <summary>
        /// The guild room's parent node. The shows read its whole text, while a child path picks
        /// out one line view.
        /// </summary>
        private const string GUILD_LINES = "PopupController/ChatListView/GuildChatTextView/ChatInformationPartsNode";
        /// <summary>
        /// The player's own line view in the personal room.
        /// </summary>
        private const string PERSONAL_LINE = "PopupController/ChatListView/PersonalChatTextView/ChatInformationPartsNode/ChatInformationPlayerView(Clone)";

        // A line to the guild's room as the given user's client posts it.
        private static async Task PostToTheGuild(GameServerHost server, string token, string line)
        {
            // A new client for each post, disposed once the reply has been checked.
            using (var http = new HttpClient())
            {
                // The bearer token makes the server treat the post as Dain's.
                http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                // The body is built with the same protobuf converter the program uses: an array
                // holding the one parameter message, which carries only the text.
                var body = ProtobufConverter.SerializeRequestData(new IExtensible[] { new ChatGuildPostRequestParameter { message = line } });
                // Posted to the same /chat/guild path under the host's base address.
                var reply = await http.PostAsync(server.BaseUrl + "/chat/guild", new ByteArrayContent(body));
                // A failed status throws inside the task. The task is not awaited, so that would
                // show only as the missing Welcome in the later checks.
                reply.EnsureSuccessStatusCode();
            }
        }

        /// <summary>
        /// Ends with Bram as Guild1's master and only member, the player outside any guild, the
        /// message set, and the leave recorded last in the guild's history.
        /// </summary>
        [Fact]
        public void AGuildsFounderTakesInAMemberMakesHimSubMasterThenMasterAndLeaves()
        {
            // A fresh host, so the guild founded here is the only one named Guild1.
            using (var server = GameServerHost.StartNew())
            {
                // The founding and Bram's request use the same flow as the test above, before the
                // management steps.
                var output = ProgramRun.FromTheHomePage(server,
                    "--press", "PopupController/Information/CloseButton",
                    // A guild founded: Bram asks to join it.
                    "--press", "PageRouter/MyPageView/GuildButton",
                    "--press", "PageRouter/GuildInfoOfficeView/FormedAGuildButton",
                    "--type", "PopupController/GuildFormationView/GuildNameInputField", "Guild1",
                    "--press", "PopupController/GuildFormationView/EstablishButton",
                    "--press", "PopupController/CommonPopup204/Button1",
                    // Its management: Bram's request approved.
                    "--press", "PageRouter/MyGuildView/GuildManagementButton",
                    "--press", "PopupController/GuildManagementView/JoinRequestListButton",
                    "--press", "PopupController/GuildMemberManageView/JoinRequestList/Prefab(Clone)/PartsNode/JoinRequestManagementCardList(Clone)/ApprovalButton",
                    "--press", "PopupController/CommonPopup167/Button2",
                    "--press", "PopupController/CommonPopup168/Button1",
                    "--press", "PopupController/GuildMemberManageView/CloseButton",
                    // Bram made sub-master (the list turned round: his card first).
                    "--press", "PopupController/GuildManagementView/SubMasterChangeButton",
                    "--press", "PopupController/SubMasterChangeView/SortOrderToggle",
                    "--press", "PopupController/SubMasterChangeView/SlideListNode/Prefab(Clone)/PartsNode/SubMasterChangeList(Clone)/AppointmentButton",
                    "--press", "PopupController/CommonPopup186/Button2",
                    "--press", "PopupController/CommonPopup187/Button1",
                    "--press", "PopupController/SubMasterChangeView/CloseButton",
                    // The guild's message, and its icon.
                    "--press", "PopupController/GuildManagementView/ProfileEditButton",
                    "--type", "PopupController/GuildProfileEditView/GuildMessageInputField", "Welcome",
                    "--press", "PopupController/GuildProfileEditView/DeterminationButton",
                    "--press", "PopupController/CommonPopup163/Button1",
                    "--press", "PopupController/GuildManagementView/IconSettingButton",
                    "--press", "PopupController/GuildIconDetailView/StandardToggle",
                    "--press", "PopupController/GuildIconDetailView/SlideListNodeFactory/Prefab(Clone)/PartsNode/GuildIconImage(Clone)/InputActionEventTrigger",
                    "--press", "PopupController/GuildIconDetailView/DeterminationButton",
                    "--press", "PopupController/CommonPopup164/Button1",
                    // The guild handed over to Bram.
                    "--press", "PopupController/GuildManagementView/MasterDelegationButton",
                    "--press", "PopupController/MasterDelegationView/SortOrderToggle",
                    "--press", "PopupController/MasterDelegationView/SlideListNode/Prefab(Clone)/PartsNode/MasterDelegationList(Clone)/MasterDelegationButton",
                    "--press", "PopupController/CommonPopup189/Button1",
                    "--press", "PopupController/CommonPopup190/Button1",
                    // The members sorted by rank, then the player leaves.
                    "--press", "PageRouter/MyGuildView/SortButton",
                    "--press", "PopupController/SortGuildView/UserRankToggle",
                    "--press", "PopupController/SortGuildView/ChangeButton",
                    "--press", "PageRouter/MyGuildView/GuildLeaveButton",
                    "--press", "PopupController/CommonPopup161/Button1",
                    "--press", "PopupController/CommonPopup162/Button1",
                    "--frames", "100");

                // The last transition listed is the guild office page, which the program opens
                // after the player leaves.
                ProgramRun.InOrder(output, "[start] popup: GuildAdminTransition", "[start] popup: GuildMemberAdminTransition",
                    "[start] popup: SubMasterChangeTransition", "[start] popup: GuildProfileEditTransition",
                    "[start] popup: GuildIconDetailTransition", "[start] popup: GuildMasterTransferTransition",
                    "[start] popup: GuildMemberSortSettingTransition", "[start] page: GuildInformationOfficeTransition");
                // Read after the run, with the host still open.
                var store = server.Store;
                // The user who is not one of the master data's players.
                var player = store.Users.Single(u => !store.MasterPlayers.ContainsKey(u.Id));
                // The member who took the guild over.
                var bram = store.Users.Single(u => u.Name == "Bram");
                // Single also fails if the store holds no guild named Guild1, or more than one.
                var guild = store.Guilds.Values.Single(g => g.Name == "Guild1");
                // The handover made Bram the master.
                Assert.Equal(bram.Id, guild.MasterId);
                // Bram is the only member left after the player leaves.
                Assert.Equal(new[] { bram.Id }, guild.Members.ToArray());
                // A GuildId of 0 stands for being in no guild, the same value personal chat lines
                // use.
                Assert.Equal(0, player.GuildId);
                // The message typed in the profile edit was saved.
                Assert.Equal("Welcome", guild.Message);
                // Skip(Count - 1) keeps only the last entry. On an empty history the count is
                // negative, and Skip then returns the whole empty sequence, so the check fails
                // instead of throwing.
                Assert.Equal(new[] { "Player left." }, guild.History.Skip(guild.History.Count - 1).ToArray());
            }
        }
    }
}
