/*
 * Subscribes a skill handler to HP-change events that satisfy every supplied condition, each
 * called with the processor's target and the event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Events;

namespace BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers
{
    /// <summary>
    /// 自分がダメージを受けた時に通知を受けるハンドラ
    /// </summary>
    public class OnTargetDamagedHandler : HandlerBase
    {
        public OnTargetDamagedHandler(SkillBehaviourProcessor processor, List<Func<CharacterUnit, Event_UnitHPChange, bool>> matchCondition) : base(processor)
        {
            // All() returns true for an empty list, so with no conditions every HP change passes.
            ObserveEvent<Event_UnitHPChange>(x => matchCondition.All(condition => condition(processor.Target, x)));
        }
    }
}
