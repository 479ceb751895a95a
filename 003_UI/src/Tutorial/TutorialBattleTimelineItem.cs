/*
 * A fixed timeline entry for the tutorial: its tick comes from scripted data and is never
 * recomputed, so recalculation, base-tick resets and baking change nothing. Items order by tick,
 * then by slot index.
 */
using System;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Timeline;

namespace Tutorial
{
    public class TutorialBattleTimelineItem : ITimelineItem
    {
        public TutorialBattleTimelineItem(CharacterUnit unit, float tick, int turnOfUnit) {
            Ticks = tick;
            BaseTicks = 0;
            Turn = 0;
            TurnOfUnit = turnOfUnit;
            Unit = unit;
            // The calculator is created so the item has a TickCalculatorID; Ticks itself is never
            // derived from it.
            Calculator = new TickCalculator(0f, 1f, 100f);
            ID = Calculator.ID.Clone();
            var index = unit.FellowParty.IndexOfCharacterUnit(unit);
            // Enemies are offset by 5 so they sort after players at equal ticks; player index 2
            // gets slot 2, enemy index 2 gets slot 7.
            SlotIndex = unit.IsEnemy ? index + 5 : index;
        }

        public float Ticks { get; private set; }
        public float BaseTicks { get; }
        public float Agility => 0;
        public int SlotIndex { get; private set; }
        public int Turn { get; set; }
        public int TurnOfUnit { get; private set; }
        public CharacterUnit Unit { get; private set; }
        public UnitID UnitID => Unit.UnitID;
        public TickCalculatorID ID { get; private set; }
        public TickCalculator Calculator { get; private set; }

        public int CompareTo(ITimelineItem other) {
            // Example: two items at tick 3.0 tie, so slots 2 and 7 give -1 and the player item
            // comes first.
            var ret = Math.Sign(Ticks - other.Ticks);
            if (ret != 0) return ret;
            return Math.Sign(SlotIndex - other.SlotIndex);
        }

        public bool Recalc(bool forceAgilityUpdate) {
            return false;
        }

        public void ResetBaseTicks(float value) {
        }

        public ITimelineItem Bake() {
            // Returns itself, since the item never changes.
            return this;
        }
    }
}
