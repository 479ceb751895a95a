using Xunit;

namespace Game.Tests.Start
{
    // The units job as the program runs it, from the home page's unit menu: the unit list with its sort,
    // and a unit enhanced with a material (the unit received from the presents), after which the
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
        public void APlayerEnhancesAUnitWithAMaterialAndSortsTheUnitsByLevel()
        {
            var output = ProgramRun.FromTheHomePage(
                // The presents bring a unit outside the party, which can be a material.
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/PresentButtonData/Button(Clone)",
                "--press", "PopupController/PresentMainView/AllReceiveButton",
                "--press", "PopupController/ReceiptListView/OkButton",
                "--press", "PopupController/SubPageFirstAvailableCharaView",
                "--press", "PopupController/PresentMainView/CloseButton",
                // The unit menu's enhance, its first visit's sub-tutorial closed.
                "--press", "PageRouter/MyPageView/CharaButton",
                "--press", "PopupController/IndexChara/CharacterEnhanceButton",
                "--press", "PopupController/SubTutorialView/CloseButton",
                // The third unit as the base, then the first material, the decision and the enhance.
                "--press", ENHANCE_LIST + "/UnitThumbnail(Clone) 2/InputActionEventTrigger",
                "--press", ENHANCE_LIST + "/UnitThumbnail(Clone) 0/InputActionEventTrigger",
                "--press", "PageRouter/CharacterEnhanceView/DeterminationButton",
                "--press", "PageRouter/CharacterEnhanceView/EnchanceButton",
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
                "[start] popup: SubTutorialTransition", "POST /sub_tutorial/character_enhance/accessed -> 200",
                "/enhancement -> 200", "[start] popup: CharacterEnhanceResultTransition", "[Popup] close CharacterEnhanceResultTransition",
                // The material gone, the base at level 2: first from the highest level, last from the lowest
                // (the units at their level cap are no base).
                "[show] " + ENHANCE_LIST + ": Lv 2 | 0 | Lv 1 | 0 | Lv 1 | 0 | Lv 1 | 0 | Lv 1 | 0\n",
                "[show] " + ENHANCE_LIST + ": Lv 1 | 0 | Lv 1 | 0 | Lv 1 | 0 | Lv 1 | 0 | Lv 2 | 0\n");
        }
    }
}
