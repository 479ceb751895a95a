using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Start;
using Xunit;

namespace Game.Tests.Start
{
    // The arena as the program runs it, for a player who has cleared chapter 1 (the master data's
    // start state, which the test's server stand-in is given) with 120 arena points and no BP left,
    // against the master data's other players.
    public class ArenaTests
    {
        private const string ARENA_BUTTON = "PageRouter/MyPageView/BattleButtonData/Button(Clone)";

        [Fact]
        public void APlayerReceivesAClassRewardSeesTheRankingsRecoversBpAndGoesIntoAMatch()
        {
            var master = ArenaMaster();
            using (var server = GameServerHost.StartNew(master))
            {
                var output = ProgramRun.FromTheHomePage(server,
                    "--press", "PopupController/Information/CloseButton",
                    "--press", ARENA_BUTTON,
                    // The arena's guide first, then the Bronze class's reward, claimed on arrival.
                    "--press", "PopupController/SubTutorialView/CloseButton",
                    "--show", "PopupController/ArenaRewardObtainView",
                    "--press", "PopupController/ArenaRewardObtainView/AcceptButton",
                    "--show", "PageRouter/ArenaMainView",
                    "--press", "PageRouter/ArenaMainView/RewardListButton",
                    "--show", "PopupController/RewardListArenaView",
                    "--press", "PopupController/RewardListArenaView/CloseButton",
                    "--press", "PageRouter/ArenaMainView/TotalRankingToggle",
                    "--show", "PageRouter/ArenaMainView/TotalRankingSlideListNode",
                    // No BP: the shortage, half the BP back for gems, then the arena party and the match.
                    "--press", "PageRouter/ArenaMainView/ArenaPreparationButton",
                    "--show", "PopupController/BpShortageView/CurrentBpAmountText",
                    "--press", "PopupController/BpShortageView/RecoverSmallBpButton",
                    "--press", "PopupController/CommonPopup149/Button1",
                    "--show", "PopupController/PartySelectArenaView/CurrentBPText",
                    "--press", "PopupController/PartySelectArenaView/BattleButton",
                    // The match's pause menu, and back to the match.
                    "--press", "PageRouter/BattleView/PvpUIPrefab(Clone)/PauseButton/Prefab(Clone)/PauseButton",
                    "--press", "PopupController/BattlePauseAView/ContinueButton",
                    "--frames", "100");

                ProgramRun.InOrder(output, "[start] page: ArenaMainTransition",
                    "[show] PopupController/ArenaRewardObtainView: ×30 | ×200 | Bronze",
                    // Points, points to the next class, the place among the store's players.
                    "[show] PageRouter/ArenaMainView: 120<size=32>RP</size> | 80<size=20>RP</size> | 3 |",
                    "[show] PopupController/RewardListArenaView: 報酬×2.0倍",
                    "×100 | ×800 | ×50 | ×400 | ×30 | ×200",
                    "[show] PageRouter/ArenaMainView/TotalRankingSlideListNode: Aria | Silver Wings | 240 | Bram | 130 | Player | 120",
                    "[start] popup: BPShortageTransition", "[show] PopupController/BpShortageView/CurrentBpAmountText: 0",
                    "[start] popup: PartySelectArenaTransition", "[show] PopupController/PartySelectArenaView/CurrentBPText: 2",
                    "[start] page: PvpNormalTransition", "[start] battle: party Aster HP 1200/1200, Brina HP 1500/1500, Corin HP 1000/1000; enemies ",
                    "[start] popup: BattlePauseATransition", "[start] popup: none");
                Assert.DoesNotContain("NullReferenceException", output);
                // The reward's gems and sub currency in, five gems out for the BP, one BP into the match
                // the server began.
                var start = JsonNode.Parse(File.ReadAllText(master))["start"];
                var player = server.Store.Users.Single(u => u.Name == "Player");
                Assert.Equal(((int)start["freeGem"] + 30 - 5, (int)start["subCurrency"] + 200, 1), (player.FreeGem, player.SubCurrency, player.Bp));
                Assert.Single(player.Battles.Values, b => b.IsMatch);
            }
        }

        [Fact]
        public void APlayerBefriendsAriaAndTakesHerOnInAFriendlyMatchFromTheFriendRanking()
        {
            using (var server = GameServerHost.StartNew(ArenaMaster()))
            {
                var output = ProgramRun.FromTheHomePage(server,
                    "--press", "PopupController/Information/CloseButton",
                    // Aria asked this newcomer to be friends: approved, then home again.
                    "--press", "PageRouter/MyPageView/FriendButtonData/Button(Clone)",
                    "--press", "PopupController/IndexFriend/FriendApprovalButton",
                    "--press", "PageRouter/FriendApprovalView/SlideListView/Prefab(Clone)/ViewNode/FriendListCardFriendApprovalView(Clone)/AppriveButton",
                    "--press", "PopupController/CommonPopup119/Button2",
                    "--press", "PopupController/CommonPopup120/Button1",
                    "--press", "PageRouter/FriendApprovalView/CategoryPlateFriendMainPartsNode/Prefab(Clone)/MypageButton",
                    "--press", ARENA_BUTTON,
                    "--press", "PopupController/SubTutorialView/CloseButton",
                    "--press", "PopupController/ArenaRewardObtainView/AcceptButton",
                    // The friends' ranking, Aria's card, her arena figures, a friendly match with no BP.
                    "--press", "PageRouter/ArenaMainView/FriendRankingToggle",
                    "--show", "PageRouter/ArenaMainView/FriendRankingSlideListNode",
                    "--press", "PageRouter/ArenaMainView/FriendRankingSlideListNode/Prefab(Clone)/ArenaListCardPartsNode/ArenaListCardGameObject(Clone)/UserInformationButton",
                    "--show", "PopupController/OtherUserInformationView/OtherUserArenaInformationView",
                    "--press", "PopupController/OtherUserInformationView/OtherUserArenaInformationView/BoutButton",
                    "--press", "PopupController/PartySelectBoutView/BattleButton",
                    "--until-page", "PvpNormalTransition");

                ProgramRun.InOrder(output, "[start] page: ArenaMainTransition",
                    "[show] PageRouter/ArenaMainView/FriendRankingSlideListNode: Aria | Silver Wings | 240 | Player | 120",
                    "[start] popup: OtherUserInformationTransition",
                    // Her class, points and place among the store's players.
                    "[show] PopupController/OtherUserInformationView/OtherUserArenaInformationView: Silver | 240 | 1",
                    "[start] popup: PartySelectBoutTransition", "[start] page: PvpNormalTransition");
                Assert.DoesNotContain("NullReferenceException", output);
                // A friendly match costs no BP and leaves no match to end.
                var player = server.Store.Users.Single(u => u.Name == "Player");
                Assert.Equal(0, player.Bp);
                Assert.Empty(player.Battles);
            }
        }

        [Fact]
        public void ABpRecoveryClosedInItsConfirmSpendsNoGems()
        {
            var master = ArenaMaster();
            using (var server = GameServerHost.StartNew(master))
            {
                ProgramRun.FromTheHomePage(server,
                    "--press", "PopupController/Information/CloseButton", "--press", ARENA_BUTTON,
                    "--press", "PopupController/SubTutorialView/CloseButton",
                    "--press", "PopupController/ArenaRewardObtainView/AcceptButton",
                    "--press", "PageRouter/ArenaMainView/ArenaPreparationButton",
                    "--press", "PopupController/BpShortageView/RecoverSmallBpButton",
                    "--press", "PopupController/CommonPopup149/CloseButton", "--frames", "100");

                var player = server.Store.Users.Single(u => u.Name == "Player");
                Assert.Equal(((int)JsonNode.Parse(File.ReadAllText(master))["start"]["freeGem"] + 30, 0), (player.FreeGem, player.Bp));
            }
        }

        // The master data, with a start state of chapter 1 cleared, 120 arena points and no BP.
        private static string ArenaMaster()
        {
            var master = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "master.json")));
            master["start"]["clearedQuests"] = new JsonArray(1000, 1001, 1002, 1003);
            master["start"]["arenaPoints"] = 120;
            master["start"]["bp"] = 0;
            var path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "master.json");
            File.WriteAllText(path, master.ToJsonString());
            return path;
        }
    }
}
