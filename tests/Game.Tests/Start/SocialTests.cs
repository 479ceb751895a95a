using Xunit;

namespace Game.Tests.Start
{
    // The friends and guild jobs as the program runs them, from the home page: the friend menu and
    // the friend list, back home by the page's plate, then the guild office and a guild founded.
    public class SocialTests
    {
        [Fact]
        public void APlayerSeesTheFriendListThenFoundsAGuildFromTheHomePage()
        {
            var output = ProgramRun.FromTheHomePage(
                "--press", "PopupController/Information/CloseButton",
                // Friends: the menu, then the friend list (none yet), then home again.
                "--press", "PageRouter/MyPageView/FriendButtonData/Button(Clone)",
                "--press", "PopupController/IndexFriend/FriendMainButton",
                "--show", "PageRouter/FriendMainView",
                "--press", "PageRouter/FriendMainView/CategoryPlateFriendMainPartsNode/Prefab(Clone)/MypageButton",
                // Guild: in none, the office; a guild founded by its name, then its own page.
                "--press", "PageRouter/MyPageView/GuildButton",
                "--press", "PageRouter/GuildInfoOfficeView/FormedAGuildButton",
                "--type", "PopupController/GuildFormationView/GuildNameInputField", "Guild1",
                "--press", "PopupController/GuildFormationView/EstablishButton",
                "--press", "PopupController/CommonPopup204/Button1",
                "--show", "PageRouter/MyGuildView",
                "--frames", "300");

            // The friend list: no greetings sent or received today, no friends yet.
            Assert.Contains("[show] PageRouter/FriendMainView: フレンド管理 | 0 | 0 | 0 |", output);
            // The guild's page: its name as typed, its master the player, one member.
            Assert.Contains("[show] PageRouter/MyGuildView: マイギルド | Guild1 | Player | 1 |", output);
        }
    }
}
