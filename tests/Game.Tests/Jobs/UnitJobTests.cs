/*
 * Checks the client's unit enhancement and sale calls against a shared server session. Each test
 * gives the user fresh units through the server store and reads them back through the client's
 * uncached held-unit list. It compares the held units and gold before and after the call. GoldHeld
 * refreshes gold from the server before every read, so both values follow server state.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Character;
using Program.Scripts.Domains.MyData;
using Xunit;
using Character = Program.Scripts.Domains.Character.Character;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// Units as the unit pages use them: enhancement with material units (CharacterEnhanceStateStore)
    /// and units sold (CharacterSaleStateStore).
    /// </summary>
    [Collection(ServerCollection.NAME)]
    public class UnitJobTests
    {
        /// <summary>
        /// Session passed to the constructor; Acquire adds units to its user through its store.
        /// </summary>
        private readonly ServerSession _session;

        public UnitJobTests(ServerSession session)
        {
            _session = session;
        }

        [Fact]
        public void EnhancingWithMaterialsRaisesTheUnitAndTakesTheGold()
        {
            var unit = Acquire(103);
            var materials = new[] { Acquire(101), Acquire(102) };
            // Read before the enhancement so the cost can be looked up by the base unit's grade
            // afterwards.
            var goldTable = ServerSession.Await(CharacterEnhanceComponent.Instance.GetEnhancementConsumeGoldTable());
            var gold = GoldHeld();

            var result = ServerSession.Await(CharacterEnhanceComponent.Instance.Enhance(unit.UniqueID, materials.Select(m => m.UniqueID).ToList()));

            Assert.True(result.Experience > 0);
            var after = HeldUnits();
            var enhanced = after.Single(c => c.UniqueID.Value == unit.UniqueID.Value);
            Assert.True(enhanced.Strength.Level > unit.Strength.Level);
            Assert.Equal(result.CharacterDetail.Character.Strength.Level, enhanced.Strength.Level);
            // Materials are consumed, so none of their ids may remain among the held units.
            Assert.DoesNotContain(after, c => materials.Any(m => m.UniqueID.Value == c.UniqueID.Value));
            // Cost is the table's ConsumeGold for the base unit's grade times the number of
            // materials: with a hypothetical 100 for that grade, the two materials cost 200 gold.
            var cost = goldTable.Single(g => g.CharacterGrade == unit.Spec.Grade.Value).ConsumeGold * materials.Length;
            Assert.Equal(gold - cost, GoldHeld());
        }

        [Fact]
        public void SoldUnitsLeaveForTheirGold()
        {
            var sold = Acquire(104);
            var gold = GoldHeld();

            var profits = ServerSession.Await(CharacterSaleComponent.Instance.Sale(new[] { sold.UniqueID })).ToList();

            var profit = Assert.Single(profits);
            Assert.True(profit.TotalCount > 0);
            Assert.DoesNotContain(HeldUnits(), c => c.UniqueID.Value == sold.UniqueID.Value);
            Assert.Equal(gold + profit.TotalCount, GoldHeld());
        }

        /// <summary>
        /// A unit of the character given to the user as a gacha or a present would, seen by the client.
        /// </summary>
        private Character Acquire(int characterId)
        {
            // The id comes from the server store and the returned Character is the client's view
            // of the same unit, so comparisons go through UniqueID.Value.
            var id = _session.Store.AddUnit(_session.User, characterId).Id;
            return HeldUnits().Single(c => c.UniqueID.Value == id);
        }

        private static List<Character> HeldUnits()
        {
            return ServerSession.Await(GetHavingCharacterComponent.Instance.GetHavingCharacterListNoCache());
        }

        private static int GoldHeld()
        {
            ServerSession.Await(ConsumableCurrencyData.Instance.RefleshGold());
            return ConsumableCurrencyData.Instance.Gold.Value.Value;
        }
    }
}
