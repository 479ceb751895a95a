/*
 * Subscribes a skill handler to unit-death events whose dead unit's ID passes the supplied filter.
 */
using System;
using BattleStage.Scripts.Domain.Models.Events;

namespace BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers
{
    public class OnUnitDiedHandler : HandlerBase
    {
        public OnUnitDiedHandler(SkillBehaviourProcessor processor, Func<UnitID, bool> targetFilter) : base(processor)
        {
            ObserveEvent<Event_UnitDied>(x => targetFilter(x.TargetUnit.UnitID));
        }
    }
}
