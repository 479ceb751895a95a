/*
 * Fires on each Event_ProcessEffectSetBegin that passes every predicate in matchCondition. All
 * stops at the first false, so predicates run in list order, and an empty list matches every
 * event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Events;
using UniRx;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers
{
    public class OnProcessEffectSetStartHandler : HandlerBase
    {
        public OnProcessEffectSetStartHandler(SkillBehaviourProcessor processor, List<Func<Event_ProcessEffectSetBegin, bool>> matchCondition) : base(processor)
        {
            ObserveEvent<Event_ProcessEffectSetBegin>(
                x => matchCondition.All(condition => condition.Invoke(x)));
        }
    }
}
