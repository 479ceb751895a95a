
/*
 * Event without data; receivers act on its type alone.
 */
namespace BattleStage.Scripts.Domain.Models.Events
{
    public class Event_OracleAssistGaugeFull : IDomainEvent
    {
    }
}
