using System.Linq;
using System.Text.RegularExpressions;
using Start;
using Xunit;

namespace Game.Tests.Start
{
    // The debug entry points as the program opens them: the debug room inside OutGame (the Space
    // key), and the debug scenes of their own (--scene).
    public class DebugSceneTests
    {
        private const string DEBUG_ROOM = "DebugRoomController/DebugRoom/";

        [Fact]
        public void TheDebugRoomSetsTheTutorialProgressAndJumpsToTheQuests()
        {
            using (var server = GameServerHost.StartNew())
            {
                var output = ProgramRun.FromTheHomePage(server,
                    "--press", "PopupController/Information/CloseButton",
                    "--key", "Space",
                    "--press", DEBUG_ROOM + "SetTutorialBattle1Button",
                    "--press", DEBUG_ROOM + "TransitionQuestButton",
                    "--until-page", "QuestMainTransition");

                ProgramRun.InOrder(output, "[input] key Space", "[start] page: QuestMainTransition");
                var store = server.Store;
                var player = store.Users.Single(u => !store.MasterPlayers.ContainsKey(u.Id));
                Assert.Equal("battle_1", player.Tutorial);
            }
        }

        [Fact]
        public void TheDropSimulatorCountsAQuestsDropsAgainstTheirRates()
        {
            var output = ProgramRun.FromTheTitle(null, "--scene", "DropSimulator",
                "--call", "DropSimulator", "BattleDropCheck", "1001", "2000", "--frames", "60");

            // The drop groups load at the scene's start (a story quest, without waves, among the quests).
            Assert.Contains("GET /admin/drop/all -> 200", output);
            // Each of the master data's eleven items: 2.7 % (30 % an enemy, one item of eleven) for each of the quest's
            // three enemies, 163.6 expected in 2000 battles, and about that seen.
            var lines = Regex.Matches(output, @"^Item, (\d+), ([\d.]+), ([\d.]+) ?%", RegexOptions.Multiline);
            Assert.Equal(new[] { "50", "51", "3", "110", "5", "6", "7", "21", "22", "23", "60" }, lines.Select(m => m.Groups[1].Value).ToArray());
            Assert.All(lines, m => Assert.Equal("163.63637", m.Groups[2].Value));
            Assert.All(lines, m => Assert.InRange(double.Parse(m.Groups[3].Value, System.Globalization.CultureInfo.InvariantCulture), 1.9, 3.6));
        }
    }
}
