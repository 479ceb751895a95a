/*
 * Subscribes a skill handler to HP changes that take a filtered unit from above zero to zero or
 * below, so it fires only at the drop itself.
 */
using System;
using BattleStage.Scripts.Domain.Models.Events;

namespace BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers
{
    public class OnUnitDyingHandler : HandlerBase
    {
        public OnUnitDyingHandler(SkillBehaviourProcessor processor, Func<UnitID, bool> targetFilter) : base(processor)
        {
            ObserveEvent<Event_UnitHPChange>(x => targetFilter(x.TargetUnit.UnitID) && x.PreviousHP > 0 && x.NewHP <= 0);
        }
    }
}
