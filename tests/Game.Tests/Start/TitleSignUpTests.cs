using Xunit;

namespace Game.Tests.Start
{
    // The title job as the program runs it: terms of service, sign-up with a name, login, the day's bonus, home page.
    public class TitleSignUpTests
    {
        [Fact]
        public void ANewPlayerSignsUpFromTheTitleAndReachesTheHomePage()
        {
            var output = ProgramRun.FromTheHomePage("--until-page", "MypageTransition");

            Assert.Contains("POST /users -> 200", output);
            Assert.Contains("-> LoginBonusTransition -> MypageTransition", output);
        }
    }
}
