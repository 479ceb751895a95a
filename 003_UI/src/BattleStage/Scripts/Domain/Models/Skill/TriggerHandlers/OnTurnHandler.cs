/*
 * Subscribes a skill handler to either turn-begin events or the event raised before turn end,
 * chosen by turnBegin, with no filter on either.
 */
using BattleStage.Scripts.Domain.Models.Events;

namespace BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers
{
    public class OnTurnHandler : HandlerBase
    {
        public OnTurnHandler(SkillBehaviourProcessor processor, bool turnBegin) : base(processor)
        {
            if (turnBegin)
            {
                ObserveEvent<Event_TurnBegin>();
            }
            else
            {
                ObserveEvent<Event_BeforeTurnEnd>();
            }
        }
    }
}
