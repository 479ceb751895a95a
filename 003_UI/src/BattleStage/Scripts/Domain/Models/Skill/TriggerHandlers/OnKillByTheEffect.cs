/*
 * Fires on each HP change for which every supplied predicate returns true, given the event and
 * this processor. Only those predicates decide which changes count, and an empty list passes all
 * of them.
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
    public class OnKillByTheEffect : HandlerBase
    {
        public OnKillByTheEffect(SkillBehaviourProcessor processor,
            List<Func<Event_UnitHPChange, SkillBehaviourProcessor, bool>> matchedConditions) : base(processor)
        {
            ObserveEvent<Event_UnitHPChange>(eventHpChanged =>
            {
                return matchedConditions.All(condition => condition.Invoke(eventHpChanged, processor));
            });
        }
    }
}
