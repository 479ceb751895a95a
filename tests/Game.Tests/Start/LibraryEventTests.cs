using Xunit;

namespace Game.Tests.Start
{
    // The library and limited-time event jobs as the program runs them, from the home page.
    public class LibraryEventTests
    {
        [Fact]
        public void APlayerOpensACharacterOfTheLibrary()
        {
            var output = ProgramRun.FromTheHomePage(
                // Home: the announcements close, then the other menu's library and its character list.
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/OtherButton",
                "--press", "PopupController/IndexOther/LibraryButton",
                "--press", "PageRouter/LibraryMainView/CharacterLibraryButton",
                "--press", "PopupController/CharacterLibraryView/SlideList/ScrollRect/Content/UnitThumbnail(Clone) 0/InputActionEventTrigger",
                "--frames", "300");

            ProgramRun.InOrder(output, "[start] popup: IndexOtherTransition", "[start] page: LibraryMainTransition",
                "GET /libraries/characters -> 200", "[start] popup: CharacterLibraryTransition",
                // The character opened is marked as seen.
                "POST /libraries/see/", "[start] popup: LibraryCharacterDetailTransition");
        }

        [Fact]
        public void APlayerOpensTheEventsLimitedQuestsWithItsKey()
        {
            var output = ProgramRun.FromTheHomePage(
                // Home: the announcements close, then the event button; the first visit gives a key.
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/EventButtonNode/Prefab(Clone)/EventButton/Button",
                "--press", "PopupController/CommonPopup2000/Button1",
                // The limited quests: a locked one tells how to open it; then the key used to open them.
                "--press", "PageRouter/LimitedQuestMainView/LimitedQuestButton/Button",
                "--press", "PopupController/LimitedQuestSubpageView/LimitedQuestEasyCard/Prefab(Clone)/Card/Button",
                "--press", "PopupController/CommonPopup2005/Button1",
                "--press", "PopupController/LimitedQuestSubpageView/UnlockButton/Button",
                "--press", "PopupController/LimitedQuestUnlockPopupView/YesButton/Button",
                "--frames", "300");

            ProgramRun.InOrder(output, "POST /event/limited_quest/1/info -> 200", "[start] page: LimitedQuestMainTransition",
                "[start] popup: CommonPopupTransition", "[start] popup: none", "[start] popup: LimitedQuestLimitedQuestTransition",
                "[start] popup: CommonPopupTransition", "[start] popup: LimitedQuestLimitedQuestTransition",
                "[start] popup: LimitedQuestOpenConfirmTransition", "PUT /event/limited_quest/1/open_quest -> 200",
                // The confirmation closes back to the limited quests.
                "[start] popup: LimitedQuestLimitedQuestTransition");
        }
    }
}
