/*
 * Event carrying which flytext kind to show, Weak or Resist, in a public settable field.
 */
namespace BattleStage.Scripts.Domain.Models.Events
{
    public class Event_FlytextVisible : IDomainEvent
    {
        public FlytextType Type;

        public Event_FlytextVisible(FlytextType type)
        {
            Type = type;
        }

        public enum FlytextType
        {
            Weak,
            Resist
        }
    }
}
