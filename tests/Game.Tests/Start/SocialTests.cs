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
                "--press", "PageRouter/FriendMainView/CategoryPlateFriendMainPartsNode/Prefab(Clone)/MypageButton",
                // Guild: in none, the office; a guild founded by its name, then its own page.
                "--press", "PageRouter/MyPageView/GuildButton",
                "--press", "PageRouter/GuildInfoOfficeView/FormedAGuildButton",
                "--type", "PopupController/GuildFormationView/GuildNameInputField", "Guild1",
                "--press", "PopupController/GuildFormationView/EstablishButton",
                "--press", "PopupController/CommonPopup204/Button1",
                "--frames", "300");

            ProgramRun.InOrder(output, "[start] popup: IndexFriendTransition", "GET /friends -> 200",
                "GET /friend_greetings/status -> 200", "[start] page: FriendMainTransition", "[start] page: MypageTransition",
                "GET /guilds/recommend -> 200", "[start] page: GuildTransition", "[start] popup: GuildFormationTransition",
                "POST /guilds -> 200", "[start] popup: CommonPopupTransition", "GET /users/myself/guild -> 200",
                "/members -> 200", "[start] page: MyGuildTransitionForUpdate");
        }
    }
}
