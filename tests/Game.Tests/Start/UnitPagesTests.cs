/*
 * Each test starts its own GameServerHost, drives the program from the home page with a scripted
 * list of presses, and checks two things: the order of transitions in the log, through
 * ProgramRun.InOrder, and the player's record in server.Store afterwards. The list paths are
 * shared prefixes. A test appends a space and an index to pick the Nth clone, then the trigger to
 * press. Because every test owns and disposes its server, each one's numbers are counted from the
 * starting values it writes out, such as 5000 gold, 300 free gems and two stones.
 */
using System.Linq;
using Start;
using Xunit;

namespace Game.Tests.Start
{
    // The unit menu's jobs as the program runs them, from the home page, against a server stand-in
    // of the test's own: what the server holds after each is what the player chose.
    public class UnitPagesTests
    {
        /// <summary>
        /// The test appends the slot index straight after "PartyMemberThumbnailNode", with no space
        /// ("1" for the second member), and then "/Prefab(Clone)/EventTrigger".
        /// </summary>
        private const string PARTY_MEMBER = "PageRouter/CharacterPartyView/QuestParty0/Prefab(Clone)/PartyMemberThumbnailNode";
        /// <summary>
        /// Entries of the swap popup's unit list. " 4" and " 1" pick clone 4 (the refused Aster)
        /// and clone 1 (the Erwin), in the list's own order.
        /// </summary>
        private const string SWAP_LIST = "PopupController/PartyCompositionSwapView/SlideListEViewNode/Prefab(Clone)/ScrollRect/Content/UnitStatus(Clone)";
        private const string EVOLUTION_LIST = "PageRouter/CharacterEvolutionView/SlideListDNode/Prefab(Clone)/ScrollRect/Content/UnitThumbnail(Clone)";
        private const string BREAK_LIMIT_LIST = "PageRouter/CharacterBreakLimitView/SlideListDNode/Prefab(Clone)/ScrollRect/Content/UnitThumbnail(Clone)";
        /// <summary>
        /// Unlike PARTY_MEMBER, these three prefixes end at the clone's name, so an index is
        /// appended as " N" with a space, as the engine numbers clones.
        /// </summary>
        private const string SALE_LIST = "PageRouter/CharacterSaleView/SlideListDNode/Prefab(Clone)/ScrollRect/Content/UnitThumbnail(Clone)";

        [Fact]
        public void APlayerSwapsAPartyMemberForAUnitOutsideTheParty()
        {
            // The asserts read server.Store inside this block, before the server is disposed.
            using (var server = GameServerHost.StartNew())
            {
                // The program runs against this server, and its whole log comes back as one
                // string, which the asserts search.
                var output = ProgramRun.FromTheHomePage(server,
                    "--press", "PopupController/Information/CloseButton",
                    "--press", "PageRouter/MyPageView/CharaButton",
                    "--press", "PopupController/IndexChara/CharacterPartyButton",
                    "--press", "PopupController/SubTutorialView/CloseButton",
                    "--press", "PageRouter/CharacterPartyView/ArenaPartyButton",
                    "--press", "PageRouter/CharacterPartyView/QuestPartyButton",
                    // The second member's place: first another Aster beside the leading one, refused,
                    // then the top-grade Erwin.
                    "--press", PARTY_MEMBER + "1/Prefab(Clone)/EventTrigger",
                    "--press", SWAP_LIST + " 4/InputActionEventTrigger",
                    "--press", "PopupController/CommonPopup56/Button1",
                    "--press", SWAP_LIST + " 1/InputActionEventTrigger",
                    "--frames", "100");

                // The second UnitChangeTransition start is the swap list shown again after the
                // refusal notice. The last entry is the party page moving to itself once the swap
                // is made.
                ProgramRun.InOrder(output, "[start] page: UnitPartyTransition", "[start] popup: UnitChangeTransition",
                    "[start] popup: CommonPopupTransition", "[start] popup: UnitChangeTransition",
                    "[Page] UnitPartyTransition -> UnitPartyTransition");
                var user = server.Store.Users.Single(u => u.Name == "Player");
                // The party's entries are unit ids, with slot 0 the leader. Parties[1] is the
                // party these tests read as the quest party.
                var party = user.Parties[1];
                // Single fails unless exactly one grade 7 unit of character 105 is held, so this
                // also checks that no second one appeared.
                var erwin = user.Units.Single(u => u.CharacterId == 105 && u.Grade == 7);
                Assert.Equal(erwin.Id, party[1]);
                // The leader is still character 101, so the refused Aster changed neither slot.
                Assert.Equal(101, user.Units.Single(u => u.Id == party[0]).CharacterId);
            }
        }
    
        [Fact]
        public void APlayerSellsAHighGradeUnitAndOneAtLevel50()
        {
            using (var server = GameServerHost.StartNew())
            {
                var output = ProgramRun.FromTheHomePage(server,
                    "--press", "PopupController/Information/CloseButton",
                    "--press", "PageRouter/MyPageView/CharaButton",
                    "--press", "PopupController/IndexChara/CharacterSellButton",
                    // A level 1 Erwin of a high grade and a level 50 unit; the grade asks for a confirmation.
                    "--press", SALE_LIST + " 4/InputActionEventTrigger",
                    "--press", SALE_LIST + " 5/InputActionEventTrigger",
                    "--press", "PageRouter/CharacterSaleView/DeterminationButton",
                    "--press", "PageRouter/CharacterSaleView/SellButton",
                    "--press", "PopupController/CharacterGradeLockConfirmationOrganizationView/YesButton",
                    "--press", "PopupController/CommonPopup66/Button1",
                    "--frames", "100");

                // "popup: none" after the notice means that the last popup closed and nothing else
                // opened.
                ProgramRun.InOrder(output, "[start] page: UnitSaleTransition", "[start] popup: GradeLockConfirmationUnitSaleTransition",
                    "[start] popup: CommonPopupTransition", "[start] popup: none");
                // The sum comes to 5000 + 500 + 15000 = 20500 gold.
                var user = server.Store.Users.Single(u => u.Name == "Player");
                // Rarity 5 at level 1 and rarity 3 at level 50, 100 gold a rarity and level.
                Assert.Equal(5000 + 100 * 5 * 1 + 100 * 3 * 50, user.Gold);
                // Seven units before the sale, as the unit list in UnitListTests shows, less the
                // two sold.
                Assert.Equal(5, user.Units.Count);
                // Of the two level-50 units held at the start, one remains.
                Assert.Single(user.Units, u => u.Level == 50);
                // Of the two Erwins held at the start (the break-limit test uses one as the
                // other's material), one remains.
                Assert.Single(user.Units, u => u.CharacterId == 105);
            }
        }

        [Fact]
        public void APlayerOpensAUnitsDetailAndLocksItThenBuysMoreUnitSlots()
        {
            using (var server = GameServerHost.StartNew())
            {
                var output = ProgramRun.FromTheHomePage(server,
                    "--press", "PopupController/Information/CloseButton",
                    "--press", "PageRouter/MyPageView/CharaButton",
                    "--press", "PopupController/IndexChara/CharacterListButton",
                    // The first unit's detail, its battle version and whole body, and its lock.
                    "--press", "PageRouter/CharacterListView/SlideListViewNode/Prefab(Clone)/ScrollRect/Content/UnitThumbnail(Clone) 0/InputActionEventTrigger",
                    "--press", "PopupController/CharacterDetailAView/TransitionBattleVerButton",
                    "--press", "PopupController/UnitDetailBattleVersionView/CloseButton",
                    "--press", "PopupController/CharacterDetailAView/TransitionFullVerButton",
                    "--press", "PopupController/SubPageUnitDetailWholeBodyVerView/CloseButton",
                    "--press", "PopupController/CharacterDetailAView/LockToggle",
                    "--press", "PopupController/CharacterDetailAView/CloseButton",
                    // Then the list's plus button: ten more slots.
                    "--press", "PageRouter/CharacterListView/PlusButtonViewNode/Prefab(Clone)/PlusButton",
                    "--press", "PopupController/UnitFrameExpansionView/ExpendButton",
                    "--press", "PopupController/CommonPopup51/Button1",
                    "--frames", "100");

                // The detail popup starts a second time after the whole-body page closes, so the
                // lock toggle is pressed on the detail opened anew.
                ProgramRun.InOrder(output, "[start] popup: CharacterDetailATransition", "[start] popup: SubPageCharacterDetailBattleVersionTransition",
                    "[start] popup: SubPageUnitDetailWholeBodyVerTransition", "[start] popup: CharacterDetailATransition",
                    "[start] popup: UnitFrameExtensionTransition", "[start] popup: CommonPopupTransition");
                var user = server.Store.Users.Single(u => u.Name == "Player");
                // The list's first unit (Corin, in the default order) is the one locked.
                Assert.Equal(103, Assert.Single(user.Units, u => u.Locked).CharacterId);
                // Ten slots bought, so the capacity was 100 before.
                Assert.Equal(110, user.CharacterCapacity);
                // 300 free gems at the start, 5 spent on the expansion.
                Assert.Equal(300 - 5, user.FreeGem);
            }
        }

        [Fact]
        public void APlayerEvolvesAUnitAtItsCapAfterOneWithTooFewStonesIsRefused()
        {
            using (var server = GameServerHost.StartNew())
            {
                var output = ProgramRun.FromTheHomePage(server,
                    "--press", "PopupController/Information/CloseButton",
                    "--press", "PageRouter/MyPageView/CharaButton",
                    "--press", "PopupController/IndexChara/CharacterEvolutionButton",
                    "--press", "PopupController/SubTutorialView/CloseButton",
                    // The grade 3 Brina takes three stones, of the two held: the notice, and back.
                    "--press", EVOLUTION_LIST + " 0/InputActionEventTrigger",
                    "--press", "PageRouter/CharacterEvolutionView/DeterminationButton",
                    "--press", "PopupController/CommonPopup55/Button1",
                    "--press", "PageRouter/CharacterEvolutionView/CancelButton",
                    // The grade 1 Aster takes one.
                    "--press", EVOLUTION_LIST + " 1/InputActionEventTrigger",
                    "--press", "PageRouter/CharacterEvolutionView/DeterminationButton",
                    "--press", "PopupController/CharacterEvolutionResultView/OkButton",
                    "--frames", "100");

                // The CommonPopupTransition here is the too-few-stones notice; the result popup
                // only comes from the second evolution.
                ProgramRun.InOrder(output, "[start] page: UnitEvolutionTransition", "[start] popup: CommonPopupTransition",
                    "[start] popup: CharacterEvolutionResultTransition", "[start] popup: none");
                var user = server.Store.Users.Single(u => u.Name == "Player");
                // The player holds two Asters. Leaving out the quest party's leader picks the one
                // that was evolved.
                var aster = user.Units.Single(u => u.CharacterId == 101 && u.Id != user.Parties[1][0]);
                // Grade 1 rises to 2, and the level stays at 1.
                Assert.Equal(new[] { 2, 1 }, new[] { aster.Grade, aster.Level });
                // The refused Brina, the level 50 unit of character 102, is still grade 3.
                Assert.Equal(3, user.Units.Single(u => u.CharacterId == 102 && u.Level == 50).Grade);
                // Items[3] holds the stones: two at the start, one spent on the Aster.
                Assert.Equal(1, user.Items[3]);
                // The evolution costs 1000 gold: 5000 - 1000 = 4000.
                Assert.Equal(5000 - 1000, user.Gold);
            }
        }

        [Fact]
        public void APlayerBreaksATopGradeUnitsLimitWithAUnitOfItsKind()
        {
            using (var server = GameServerHost.StartNew())
            {
                var output = ProgramRun.FromTheHomePage(server,
                    "--press", "PopupController/Information/CloseButton",
                    "--press", "PageRouter/MyPageView/CharaButton",
                    "--press", "PopupController/IndexChara/CharacterBreakLimitButton",
                    "--press", "PopupController/SubTutorialView/CloseButton",
                    // The grade 7 Erwin, then the grade 6 one as its material, which asks for a confirmation.
                    "--press", BREAK_LIMIT_LIST + " 0/InputActionEventTrigger",
                    "--press", "PageRouter/CharacterBreakLimitView/SlideListLNode/Prefab(Clone)/CharacterThumbnailListViewNode/CharacterThumbnail(Clone)/InputActionEventTrigger",
                    "--press", "PageRouter/CharacterBreakLimitView/DeterminationButton",
                    "--press", "PageRouter/CharacterBreakLimitView/BreakLimitButton",
                    "--press", "PopupController/CharacterGradeLockConfirmationOrganizationView/YesButton",
                    "--press", "PopupController/CharacterBreakLimitResultView/OkButton",
                    "--frames", "100");

                ProgramRun.InOrder(output, "[start] page: CharacterBreakLimitTransition", "[start] popup: GradeLockConfirmationCharacterBreakLimitTransition",
                    "[start] popup: UnitBreakLimitResultTransition", "[start] popup: none");
                var user = server.Store.Users.Single(u => u.Name == "Player");
                // Single proves the grade 6 material was consumed.
                var erwin = Assert.Single(user.Units, u => u.CharacterId == 105);
                // The grade stays at 7, and the break limit goes from 0 to 1.
                Assert.Equal(new[] { 7, 1 }, new[] { erwin.Grade, erwin.BreakLimit });
                // One stone for a grade 6 material, and 500 gold a grade of it.
                Assert.Equal(1, user.Items[3]);
                // 5000 - 3000 = 2000 gold left.
                Assert.Equal(5000 - 500 * 6, user.Gold);
            }
        }
    
        [Fact]
        public void APlayerFormsAPartyAutomaticallyByAttack()
        {
            using (var server = GameServerHost.StartNew())
            {
                var output = ProgramRun.FromTheHomePage(server,
                    "--press", "PopupController/Information/CloseButton",
                    "--press", "PageRouter/MyPageView/CharaButton",
                    "--press", "PopupController/IndexChara/CharacterPartyButton",
                    "--press", "PopupController/SubTutorialView/CloseButton",
                    "--press", "PageRouter/CharacterPartyView/AutoCompositonButton",
                    "--press", "PopupController/AutoCompositionView/AutoCompositionStatusParameterView/StatusParameterTypeAttackToggle",
                    "--press", "PopupController/AutoCompositionView/DeterminationButton",
                    "--press", "PopupController/CommonPopup36/Button1",
                    "--frames", "100");

                // The CommonPopup here is the notice whose first button confirms the new party.
                ProgramRun.InOrder(output, "[start] popup: AutomaticOrganizationTransition", "[start] popup: CommonPopupTransition",
                    "[start] popup: none");
                var user = server.Store.Users.Single(u => u.Name == "Player");
                // Id 0 marks an empty slot and is skipped. Each remaining id is mapped to its unit
                // in slot order, so the leader comes first.
                var members = user.Parties[1].Where(id => id != 0).Select(id => user.Units.Single(u => u.Id == id)).ToList();
                // The strongest unit of each kind the player holds, the strongest of all leading.
                var attack = new System.Func<GameServer.OwnedUnit, uint>(u => GameServer.Models.Stat(server.Store.Master.Character(u.CharacterId).Attack, u));
                // Grouping by character keeps one unit per kind, the strongest of each. Sorting
                // those in descending order puts the strongest first. LINQ's ordering is stable,
                // so units with equal attack keep their order in Units.
                var best = user.Units.GroupBy(u => u.CharacterId).Select(g => g.OrderByDescending(attack).First()).OrderByDescending(attack).ToList();
                // Comparing id sequences checks both which units were chosen and their order,
                // leader first.
                Assert.Equal(best.Select(u => u.Id), members.Select(u => u.Id));
            }
        }
    }
}
