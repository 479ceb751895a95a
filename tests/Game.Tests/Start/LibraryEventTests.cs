using System.Linq;
using Start;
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
                "--show", "PopupController/LibraryCharacterDetailView",
                "--frames", "300");

            // The first character, Aster, is marked as seen and its detail shows its name.
            ProgramRun.InOrder(output, "POST /libraries/see/1 -> 200", "[show] PopupController/LibraryCharacterDetailView: Aster |");
        }

        [Fact]
        public void APlayerOpensTheEventsLimitedQuestsWithItsKey()
        {
            using (var server = GameServerHost.StartNew())
            {
                var output = ProgramRun.FromTheHomePage(server,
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

                ProgramRun.InOrder(output, "[start] popup: LimitedQuestLimitedQuestTransition", "[start] popup: CommonPopupTransition",
                    "[start] popup: LimitedQuestLimitedQuestTransition", "[start] popup: LimitedQuestOpenConfirmTransition");
                // The gifted key is spent and the event's limited quests are open for a while.
                var player = server.Store.Users.Single(u => u.Name == "Player");
                Assert.False(player.Items.ContainsKey(5));
                Assert.True(player.EventQuestsOpenUntil[1] > GameServer.Store.Now);
            }
        }
    }
}
