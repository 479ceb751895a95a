/*
 * Subscribes a skill handler to persistent-state-end events whose end reason passes the given
 * filter. When isSelfExpired is set, the ended state must also belong to this processor's own
 * effect set and target unit.
 */
using System;
using BattleStage.Scripts.Domain.Models.Events;

namespace BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers
{
    public class OnStateEndHandler : HandlerBase
    {
        public OnStateEndHandler(SkillBehaviourProcessor processor, bool isSelfExpired, Func<StateEndReason, bool> filter) : base(processor)
        {
            if (isSelfExpired)
            {
                var filterSelf = CreateSelfExpiredFilter(processor);
                ObserveEvent<Event_PersistentStateEnd>(x => filter(x.Reason) && filterSelf(x));
            }
            else
            {
                ObserveEvent<Event_PersistentStateEnd>(x=>filter(x.Reason));
            }
        }

        private Func<Event_PersistentStateEnd, bool> CreateSelfExpiredFilter(SkillBehaviourProcessor processor)
        {
            // The unit and effect-set IDs are read once, when the handler is built, and the
            // returned filter compares against those copies.
            var  unitId = processor.Target.UnitID;
            var effectId = processor.EffectSet.InstanceID;

            // An event with no state or no effect set is rejected before any ID is compared.
            return ev => ev.PersistentState != null
                         && ev.PersistentState.EffectSet != null
                         && ev.PersistentState.EffectSet.InstanceID == effectId
                         && ev.PersistentState.TargetUnit.UnitID == unitId; 
        }
    }
}
