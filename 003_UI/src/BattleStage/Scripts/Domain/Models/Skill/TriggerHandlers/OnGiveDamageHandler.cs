/*
 * Fires on each HP change for which every predicate in matchCondition returns true, given
 * processor.Target and the event; an empty list lets every HP change through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Events;
using UniRx;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers
{
    public class OnGiveDamageHandler : HandlerBase
    {
        public OnGiveDamageHandler(SkillBehaviourProcessor processor, List<Func<CharacterUnit, Event_UnitHPChange, bool>> matchCondition) : base(processor)
        {
            ObserveEvent<Event_UnitHPChange>(x => matchCondition.All(condition => condition.Invoke(processor.Target, x)));
        }
    }
}
