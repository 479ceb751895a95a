using System.Linq;
using Start;
using Xunit;

namespace Game.Tests.Start
{
    // The title job as the program runs it: terms of service, sign-up with a name, login, home page.
    public class TitleSignUpTests
    {
        [Fact]
        public void ANewPlayerSignsUpFromTheTitleAndReachesTheHomePage()
        {
            var options = StartOptions.Parse(new[]
            {
                "--press", "PageRouter/TitleAppView/Canvas",
                "--press", "PopupController/TermsOfService/AgreeToggle",
                "--press", "PopupController/TermsOfService/AgreeButton",
                "--type", "PopupController/NewUserRegistration/NameInputField", "Player",
                "--press", "PopupController/NewUserRegistration/OkButton",
                "--until-page", "MypageTransition",
            });
            using (var host = GameServerHost.StartNew())
            {
                var result = GameRun.Run(options, host.BaseUrl);

                Assert.Equal(0, result.InputsLeft);
                Assert.Equal("MypageTransition", result.Pages.Last());
                Assert.Equal("Player", host.Store.Users.Single().Name);
            }
        }
    }
}
