using System;
using System.IO;
using System.Text;
using Xunit;

namespace Game.Tests.Start
{
    // The settings and profile jobs as the program runs them, from the home page: the other menu, the
    // sound settings with the BGM switched off; then the profile from the user plate and a rename, then a
    // name too long.
    public class SettingsProfileTests
    {
        [Fact]
        public void APlayerSwitchesTheBgmOffAndRenamesThemselfFromTheHomePage()
        {
            var device = Directory.CreateTempSubdirectory().FullName;
            var output = ProgramRun.FromTheHomePageOn(device,
                // Home: the announcements close, then the other menu and its sound settings.
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/OtherButton",
                "--press", "PopupController/IndexOther/ConfigButton",
                "--press", "PopupController/SubPageSettingView/BgmView/IsSoundToggle",
                "--press", "PopupController/SubPageSettingView/CloseButton",
                "--press", "PopupController/IndexOther/CloseButton",
                // The profile from the user plate, then the rename and its notice.
                "--press", "PageRouter/MyPageView/UserInfoPlateNode/UserThumbnailButton",
                "--press", "PopupController/UserProfileView/UserNameChangeButton",
                "--type", "PopupController/UserNameChangeView/NameInputField", "Hero",
                "--press", "PopupController/UserNameChangeView/DecisionButton",
                "--press", "PopupController/CommonPopup281/Button1",
                "--show", "PopupController/UserProfileView/UserNameText",
                // A name of 13 characters, refused by the server: the error popup leads back to the title.
                "--press", "PopupController/UserProfileView/UserNameChangeButton",
                "--type", "PopupController/UserNameChangeView/NameInputField", "ABCDEFGHIJKLM",
                "--press", "PopupController/UserNameChangeView/DecisionButton",
                "--press", "PopupController/CommonPopup1003/Button1",
                "--until-page", "TitleAppTransition");

            ProgramRun.InOrder(output, "[start] popup: IndexOtherTransition", "[start] popup: SettingTransition",
                "[start] popup: IndexOtherTransition", "[start] popup: none", "GET /user_profile/myself -> 200", "[start] popup: UserProfileTransition",
                "[start] popup: UserNameChangeTransition", "POST /users/myself/name -> 200",
                // The success notice, and the profile read again with the new name.
                "[start] popup: CommonPopupTransition", "[show] PopupController/UserProfileView/UserNameText: Hero\n",
                "POST /users/myself/name -> 406", "[start] popup: CommonPopupTransition", "[start] page: TitleAppTransition");
            // The BGM saved as off (0) in the preferences the game keeps on the device, a line each:
            // type, key and value, the last two in Base64.
            Assert.Contains("i " + Base64("_bgmToggleView") + " " + Base64("0"),
                File.ReadAllLines(Path.Combine(device, "persistent", "PlayerPrefs.txt")));
        }

        private static string Base64(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }
    }
}
