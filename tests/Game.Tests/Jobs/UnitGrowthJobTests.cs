/*
 * Grows units through the client after preparing them directly in the server state. Acquire adds a
 * unit, sets its grade, break count, level and experience to the client's level cap, then reads it
 * back through the client. Each test first gives the user exactly what the step costs, takes
 * snapshots of gold and evolution materials, performs the step, and asserts the new stats and the
 * exact drop in each cost. The last test clears the experience-table cache and fetches two tables
 * at the same time, checking that both get a value.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Character;
using Program.Scripts.Components.Item;
using Program.Scripts.Domains.Character.Enhance;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Character.Status;
using Program.Scripts.Domains.MyData;
using UniRx;
using Xunit;
using Character = Program.Scripts.Domains.Character.Character;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// A unit's growth as the unit pages drive it: evolution (CharacterEvolutionStateStore) and
    /// limit break (CharacterBreakLimitStateStore). What a step costs is given to the user in the
    /// server first, so the balance the other tests share stays as it was.
    /// </summary>
    [Collection(ServerCollection.NAME)]
    public class UnitGrowthJobTests
    {
        private readonly ServerSession _session;

        public UnitGrowthJobTests(ServerSession session)
        {
            _session = session;
        }

        [Fact]
        public void EvolvingAUnitAtItsCapRaisesItsGradeForItsMaterialsAndGold()
        {
            // At the lowest grade and at its cap with no breaks, the unit must be evolvable.
            var unit = Acquire(102, Grade.MIN, 0);
            Assert.True(unit.IsEvolvable);
            // The detail is read without the cache to get the materials the evolution needs.
            var before = ServerSession.Await(GetCharacterDetailComponent.Instance.GetCharacterDetailNoCache(unit.UniqueID));
            var predicted = ServerSession.Await(CharacterEvolutionComponent.Instance.GetEvolutionPredictionCharacter(unit.UniqueID));
            // The gold cost is the table row for the unit's current grade, and First throws if the
            // grade has no row.
            var gold = ServerSession.Await(CharacterEvolutionConsumptionGoldComponent.Instance.GetEvolutionConsumptionGoldTable())
                .First(g => g.Grade == unit.Spec.Grade.Value).Gold;
            Assert.NotEmpty(before.EvolutionMaterials);
            // The costs are added straight into the server state, so the snapshots taken next
            // already include them.
            foreach (var material in before.EvolutionMaterials) _session.Store.AddItem(_session.User, material.ItemMasterId, material.Amount);
            _session.User.Gold += gold;
            var goldHeld = GoldHeld();
            var itemsHeld = ItemsHeld();

            var result = ServerSession.Await(CharacterEvolutionComponent.Instance.Evolution(unit.UniqueID));

            // The grade must rise by exactly one, match the prediction and agree with the held
            // list read afresh.
            Assert.Equal(unit.Spec.Grade.Value + 1, result.CharacterDetail.Character.Spec.Grade.Value);
            Assert.Equal(predicted.Character.Spec.Grade.Value, result.CharacterDetail.Character.Spec.Grade.Value);
            Assert.Equal(unit.Spec.Grade.Value + 1, HeldUnits().Single(c => c.UniqueID.Value == unit.UniqueID.Value).Spec.Grade.Value);
            Assert.Equal(goldHeld - gold, GoldHeld());
            var itemsAfter = ItemsHeld();
            foreach (var material in before.EvolutionMaterials)
            {
                // If a material runs out it may drop from the list, so Count reads it as 0; for
                // example, 3 held minus 3 spent compares 0 with 0.
                Assert.Equal(itemsHeld[material.ItemMasterId] - material.Amount, Count(itemsAfter, material.ItemMasterId));
            }
        }

        [Fact]
        public void OnlyATopGradeUnitBreaksItsLimitAndItsCapRises()
        {
            // The unit is at the top grade and the material at the lowest, so only the first may
            // break its limit.
            var unit = Acquire(101, Grade.MAX, 0);
            var material = Acquire(101, Grade.MIN, 0);
            Assert.True(unit.IsLimitBreakable);
            Assert.False(material.IsLimitBreakable);
            // The cost is the row the break-limit page looks up for the pair.
            var cost = ServerSession.Await(CharacterBreakLimitComponent.Instance.GetMaterialList()).First(m =>
                m.Element == unit.Group.Element && m.Grade == material.Spec.Grade && m.Valuation == unit.Group.Valuation);
            foreach (var item in cost.BreakLimitItemList) _session.Store.AddItem(_session.User, item.ItemID, item.ConsumeCount);
            _session.User.Gold += cost.RequireGold;
            var goldHeld = GoldHeld();
            var itemsHeld = ItemsHeld();

            var result = ServerSession.Await(CharacterBreakLimitComponent.Instance.BreakLimit(unit.UniqueID, material.UniqueID.Value));

            var broken = result.CharacterDetail.Character.Strength;
            // One break raises Burst by one and the max level by the unit's per-break increase.
            Assert.Equal(unit.Strength.Burst + 1, broken.Burst);
            Assert.Equal(unit.Strength.MaxLevel + unit.Strength.OneOverlimitIncreaseMaxlevel, broken.MaxLevel);
            // The held list's max level must equal the client formula for the new break count.
            Assert.Equal(Strength.CalculateMaxLevelByBurstCount(broken.Burst), HeldUnits().Single(c => c.UniqueID.Value == unit.UniqueID.Value).Strength.MaxLevel);
            // The material unit is consumed by the break.
            Assert.DoesNotContain(HeldUnits(), c => c.UniqueID.Value == material.UniqueID.Value);
            Assert.Equal(goldHeld - cost.RequireGold, GoldHeld());
            var itemsAfter = ItemsHeld();
            foreach (var item in cost.BreakLimitItemList)
            {
                Assert.Equal(itemsHeld[item.ItemID] - item.ConsumeCount, Count(itemsAfter, item.ItemID));
            }

            // Below the top grade the page offers no unit to break (the server refuses it too; an
            // error here would leave the client's error popup open for the other tests).
            Assert.False(Acquire(101, Grade.MAX - 1, 0).IsLimitBreakable);
        }

        [Fact]
        public void TwoMaterialsPickedBeforeTheTableArrivesBothGiveTheirExperience()
        {
            // The enhance page looks each material up as it is picked; both lookups fetch the table.
            AcquisitionExperienceTableDataStore.Instance.ClearCharacterCache();
            // Zip subscribes to both lookups together and emits their results as one pair, unit
            // first and material second.
            var both = ServerSession.Await(Observable.Zip(
                CharacterAcquisitionExperienceComponent.Instance.GetAcquisitionExperienceTable(1, MaterialType.Unit, false),
                CharacterAcquisitionExperienceComponent.Instance.GetAcquisitionExperienceTable(1, MaterialType.Material, false),
                (unit, material) => new[] { unit, material }));

            // Each concurrent result must equal a later single lookup of the same table.
            Assert.Equal(ServerSession.Await(CharacterAcquisitionExperienceComponent.Instance.GetAcquisitionExperienceTable(1, MaterialType.Unit, false)), both[0]);
            Assert.Equal(ServerSession.Await(CharacterAcquisitionExperienceComponent.Instance.GetAcquisitionExperienceTable(1, MaterialType.Material, false)), both[1]);
            Assert.All(both, exp => Assert.True(exp > 0));
        }

        /// <summary>
        /// A unit of the character at the grade, grown to its level cap as the client reckons it,
        /// given to the user in the server.
        /// </summary>
        private Character Acquire(int characterId, int grade, int breakLimit)
        {
            // The server returns its own unit state, and the assignments below change it directly
            // before the client reads it.
            var owned = _session.Store.AddUnit(_session.User, characterId);
            // The cap comes from the client's formula for the break count, so the server state
            // agrees with what the client counts as maximum.
            var cap = Strength.CalculateMaxLevelByBurstCount(breakLimit);
            var table = ServerSession.Await(GetExperienceTableComponent.Instance.GetExperienceTable(new Grade(grade)));
            owned.Grade = grade;
            owned.BreakLimit = breakLimit;
            owned.Level = cap;
            // The experience is the table's requirement at the cap level, cast to int.
            owned.Experience = (int) table.NeedExperiences[cap];
            // Single throws unless the new unit is listed exactly once, and the assertion confirms
            // the client sees it at its cap.
            var unit = HeldUnits().Single(c => c.UniqueID.Value == owned.Id);
            Assert.True(unit.Strength.IsMaxLevel);
            return unit;
        }

        private static List<Character> HeldUnits()
        {
            return ServerSession.Await(GetHavingCharacterComponent.Instance.GetHavingCharacterListNoCache());
        }

        private static Dictionary<int, int> ItemsHeld()
        {
            // ToDictionary throws if an item ID appears in two entries.
            return ServerSession.Await(HavingItemComponent.Instance.GetEvolutionMaterialList()).ToDictionary(i => i.ID, i => (int) i.Count);
        }

        private static int Count(Dictionary<int, int> items, int id)
        {
            int count;
            // When the ID is missing, TryGetValue leaves the count at 0.
            items.TryGetValue(id, out count);
            return count;
        }

        private static int GoldHeld()
        {
            // The gold is refreshed first, so the value read is the server's current balance.
            ServerSession.Await(ConsumableCurrencyData.Instance.RefleshGold());
            return ConsumableCurrencyData.Instance.Gold.Value.Value;
        }
    }
}
