using Xunit;

namespace Game.Tests.Start
{
    // The units job as the program runs it, from the home page's unit menu: the unit list sorted by
    // another key, and a unit enhanced with a material (the unit received from the presents).
    public class UnitListTests
    {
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
                "--frames", "300");

            ProgramRun.InOrder(output, "[start] popup: IndexCharaTransition", "GET /users/myself/units -> 200",
                "[start] page: UnitListTransition", "[start] popup: SortFilterCharacterTransition",
                "[Popup] close SortFilterCharacterTransition");
            Assert.DoesNotContain("gave up on input", output);
        }

        [Fact]
        public void APlayerEnhancesAUnitWithAMaterial()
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
                // The first unit as the base, then the first material, the decision and the enhance.
                "--press", ENHANCE_LIST + "/UnitThumbnail(Clone) 0/InputActionEventTrigger",
                "--press", ENHANCE_LIST + "/UnitThumbnail(Clone) 0/InputActionEventTrigger",
                "--press", "PageRouter/CharacterEnhanceView/DeterminationButton",
                "--press", "PageRouter/CharacterEnhanceView/EnchanceButton",
                "--press", "PopupController/CharacterEnhanceResultView/OkButton",
                "--frames", "300");

            ProgramRun.InOrder(output, "[start] popup: IndexCharaTransition", "[start] page: CharacterEnhanceTransition",
                "[start] popup: SubTutorialTransition", "POST /sub_tutorial/character_enhance/accessed -> 200",
                "/enhancement -> 200", "[start] popup: CharacterEnhanceResultTransition", "[Popup] close CharacterEnhanceResultTransition");
            Assert.DoesNotContain("gave up on input", output);
        }
    }
}
