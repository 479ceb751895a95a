using System.Linq;
using Start;
using Xunit;

namespace Game.Tests.Start
{
    // The units job as the program runs it, from the home page's unit menu: the unit list with its sort,
    // and a unit enhanced with a high-grade material (after its confirmation), after which the
    // enhance page's units, sorted by level, show the enhanced one first, or last once the order is turned.
    public class UnitListTests
    {
        private const string LIST = "PageRouter/CharacterListView/SlideListViewNode/Prefab(Clone)/ScrollRect/Content";
        private const string ENHANCE_LIST = "PageRouter/CharacterEnhanceView/SlideListDNode/Prefab(Clone)/ScrollRect/Content";

        [Fact]
        public void APlayerOpensTheUnitListAndSortsItByLevel()
        {
            var output = ProgramRun.FromTheHomePage(
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/CharaButton",
                "--press", "PopupController/IndexChara/CharacterListButton",
                "--press", "PageRouter/CharacterListView/SortButton",
                "--press", "PopupController/SortFilterUnitView/CharacterSortTypeMap/Level",
                "--press", "PopupController/SortFilterUnitView/ChangeButton",
                "--show", LIST,
                "--frames", "300");

            ProgramRun.InOrder(output, "[start] popup: IndexCharaTransition", "GET /users/myself/units -> 200",
                "[start] page: UnitListTransition", "[start] popup: SortFilterCharacterTransition",
                "[Popup] close SortFilterCharacterTransition");
            // A new player's units by level: the two at level 50 first.
            Assert.Contains("[show] " + LIST + ": Lv 50 | 0 | Lv 50 | 0 | Lv 1 | 0 | Lv 1 | 0 | Lv 1 | 0 | Lv 1 | 0 | Lv 1 | 0\n", output);
        }

        [Fact]
        public void APlayerEnhancesAUnitWithAHighGradeMaterialAndSortsTheUnitsByLevel()
        {
            using (var server = GameServerHost.StartNew())
            {
                var output = ProgramRun.FromTheHomePage(server,
                    // The unit menu's enhance, its first visit's sub-tutorial closed.
                    "--press", "PopupController/Information/CloseButton",
                    "--press", "PageRouter/MyPageView/CharaButton",
                    "--press", "PopupController/IndexChara/CharacterEnhanceButton",
                    "--press", "PopupController/SubTutorialView/CloseButton",
                    // The third unit as the base, then the grade 7 Erwin, which asks for a confirmation.
                    "--press", ENHANCE_LIST + "/UnitThumbnail(Clone) 2/InputActionEventTrigger",
                    "--press", ENHANCE_LIST + "/UnitThumbnail(Clone) 5/InputActionEventTrigger",
                    "--press", "PageRouter/CharacterEnhanceView/DeterminationButton",
                    "--press", "PageRouter/CharacterEnhanceView/EnchanceButton",
                    "--press", "PopupController/CharacterGradeLockConfirmationOrganizationView/YesButton",
                    "--press", "PopupController/CharacterEnhanceResultView/OkButton",
                    // Back to the choice of a base: its units sorted by level, then in the other order.
                    "--press", "PageRouter/CharacterEnhanceView/CancelButton",
                    "--press", "PageRouter/CharacterEnhanceView/SortButton",
                    "--press", "PopupController/SortFilterUnitView/CharacterSortTypeMap/Level",
                    "--press", "PopupController/SortFilterUnitView/ChangeButton",
                    "--show", ENHANCE_LIST,
                    "--press", "PageRouter/CharacterEnhanceView/SortToggle",
                    "--show", ENHANCE_LIST,
                    "--frames", "300");

                ProgramRun.InOrder(output, "[start] popup: IndexCharaTransition", "[start] page: CharacterEnhanceTransition",
                    "[start] popup: SubTutorialTransition", "[start] popup: GradeLockConfirmationCharacterEnhanceTransition",
                    "[start] popup: CharacterEnhanceResultTransition", "[Popup] close CharacterEnhanceResultTransition",
                    // The Erwin gone, the base at level 4: first from the highest level, last from the lowest
                    // (the units at their level cap are no base).
                    "[show] " + ENHANCE_LIST + ": Lv 4 | 0 | Lv 1 | 0 | Lv 1 | 0 | Lv 1 | 0\n",
                    "[show] " + ENHANCE_LIST + ": Lv 1 | 0 | Lv 1 | 0 | Lv 1 | 0 | Lv 4 | 0\n");
                Assert.DoesNotContain("NullReferenceException", output);
                Assert.DoesNotContain(server.Store.Users.Single(u => u.Name == "Player").Units, u => u.CharacterId == 105 && u.Grade == 7);
            }
        }
    }
}
