using System.IO;
using System.Linq;
using Start;
using Xunit;

namespace Game.Tests.Start
{
    // The new player's tutorial as the program runs it: after the sign-up, the opening movie, the two
    // battles from their save points, the tutorial's pages (the gacha's result, the home page), then the
    // end, kept by the server; and a player who left it mid-way, resumed from the save point on the next start.
    public class TutorialTests
    {
        [Fact]
        public void ANewPlayerGoesThroughTheTutorialToItsEnd()
        {
            using (var server = GameServerHost.StartNew())
            {
                var output = ProgramRun.FromTheHomePage(server);

                ProgramRun.InOrder(output,
                    "[start] page: TitleAppTransition",
                    "[Page] none -> TutorialBattleTransition",
                    "[start] battle: party  HP 1000/1000,  HP 1000/1000; enemies  HP 1000/1000",
                    "-> TutorialPageTransition",
                    "-> TutorialBattleTransition",
                    "-> TutorialPageGachaTransition",
                    "[start] popup: TutorialGachaAnimationTransition",
                    "[start] popup: GachaResultTransition",
                    "-> TutorialPageMyPageTransition",
                    "-> LoginBonusTransition",
                    "-> MypageTransition");
                Assert.Equal("end", server.Store.Users.Single(u => u.Name == "Player").Tutorial);
                // Each battle's units set up whole: their skills' buttons, then the wave's header, pause and turn.
                Assert.DoesNotContain("NullReferenceException", output);
                // The sound player made once, carried over each scene change: no second one destroyed mid-wait.
                Assert.DoesNotContain("sequence is empty", output);
            }
        }

        [Fact]
        public void APlayerWhoLeftMidWayResumesFromTheSavePoint()
        {
            using (var server = GameServerHost.StartNew())
            {
                var device = Directory.CreateTempSubdirectory().FullName;
                // The first run: the sign-up, the movie, then gone at the first battle.
                ProgramRun.FromTheTitleOn(device, server, ProgramRun.SIGN_UP.Concat(new[] { "--until-page", "TutorialBattleTransition" }).ToArray());
                var player = server.Store.Users.Single(u => u.Name == "Player");
                Assert.Equal("battle_1", player.Tutorial);

                // The next start: the title asks, the third button resumes at the first battle.
                var input = new[] { "--press", "PageRouter/TitleAppView/Canvas", "--press", "PopupController/CommonPopup9001/Button3" }
                    .Concat(ProgramRun.THROUGH_THE_TUTORIAL).Concat(ProgramRun.LOGIN_BONUS).Concat(new[] { "--until-page", "MypageTransition" });
                var output = ProgramRun.FromTheTitleOn(device, server, input.ToArray());

                ProgramRun.InOrder(output,
                    "[start] popup: CommonPopupTransition",
                    "[Page] none -> TutorialBattleTransition",
                    "-> TutorialPageTransition",
                    "-> TutorialPageMyPageTransition",
                    "-> MypageTransition");
                Assert.DoesNotContain("TermsOfService", output);
                Assert.Equal("end", player.Tutorial);
            }
        }
    }
}
