/*
 * Describes one entry on the battle timeline; extending IComparable<ITimelineItem> lets items be
 * sorted against each other.
 */
namespace BattleStage.Scripts.Domain.Models.Timeline
{
    public interface ITimelineItem : System.IComparable<ITimelineItem>
    {
        float Ticks { get; }
        float BaseTicks { get; }
        float Agility { get; }
        int SlotIndex { get; }
        /// <summary>
        /// Turn is the only settable member; every other value is read-only through this interface.
        /// </summary>
        int Turn { get; set; }
        int TurnOfUnit { get; }
        CharacterUnit Unit { get; }
        UnitID UnitID { get; }
        TickCalculatorID ID { get; }
        TickCalculator Calculator { get; }
        bool Recalc(bool forceAgilityUpdate);
        void ResetBaseTicks(float value);
        ITimelineItem Bake();
    }
}
