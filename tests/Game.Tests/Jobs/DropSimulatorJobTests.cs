using System.Linq;
using SimpleJSON;
using Xunit;
using Random = BattleStage.Scripts.Domain.Random;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// The drop simulator debug scene's check of one battle (DropSimulator.BattleDropCheck) without
    /// its scene: the battle as the admin server describes it, cloned and rolled many times.
    /// </summary>
    [Collection("engine loop")]
    public class DropSimulatorJobTests
    {
        private const string BATTLE = "{\"id\": 1, \"waves\": [{\"step\": 1, \"party\": {\"formation\": {"
            + "\"member1\": {\"name\": \"Slime\", \"level\": 3, \"dropGold\": 10, \"dropItems\": [{\"type\": \"item\", \"id\": 5, \"count\": 1, \"dropRate\": 0.25}]},"
            + "\"member2\": {\"name\": \"Bat\", \"level\": 4, \"dropGold\": 10, \"dropItems\": [{\"type\": \"item\", \"id\": 5, \"count\": 1, \"dropRate\": 0.25}]}}}}]}";

        [Fact]
        public void ObservedDropRateMeetsTheConfiguredOne()
        {
            const int ROLLS = 4000;
            Random.SetMainSeed(20240601UL);
            var battle = new DebugScenes.DropSimulator.Model.Battle(JSON.Parse(BATTLE));

            var drops = Enumerable.Range(0, ROLLS).SelectMany(i => battle.Clone().GetDropedContents()).ToList();

            // Both enemies may drop the one item: 2 chances a battle at 25% each.
            var item = Assert.Single(battle.GetDropableContetnts());
            Assert.Equal(2, battle.DropableCount(item.Key));
            var rate = (float) drops.Count(d => d.Unique == item.Key) / (2 * ROLLS);
            Assert.InRange(rate, 0.22f, 0.28f);
            Assert.Equal(2 * ROLLS, drops.Count);
        }
    }
}
