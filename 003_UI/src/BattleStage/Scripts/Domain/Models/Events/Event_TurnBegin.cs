/*
 * Adds nothing to BaseTurnEvent; listeners read the turn situation through its TurnSituation
 * property.
 */
using BattleStage.Scripts.Domain.Models.Core;

namespace BattleStage.Scripts.Domain.Models.Events
{
    /// <summary>
    /// ターン開始時
    /// </summary>
    public class Event_TurnBegin : BaseTurnEvent
    {
        public Event_TurnBegin(TurnSituation turnSituation) : base(turnSituation)
        {
        }
    }
}
