/*
 * Turn event with no fields of its own; everything comes from BaseTurnEvent.
 */
using BattleStage.Scripts.Domain.Models.Core;

namespace BattleStage.Scripts.Domain.Models.Events
{
    public class Event_BeforeTurnEnd : BaseTurnEvent
    {
        public Event_BeforeTurnEnd(TurnSituation turnSituation) : base(turnSituation)
        {
        }
    }
}
