/*
 * Builds OnKillByTheEffect handlers from three fixed predicates. The HP change must have killed
 * its target, that target must be the processor's own target, and the behaviour that caused the
 * change must be in the processor's effect set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Events;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers {
    [DebuggerDisplay("{DebugDescription}")]
    public class Factory_OnKillByTheEffect : ISkillTriggerHandlerFactory {
        private readonly List<Func<Event_UnitHPChange, SkillBehaviourProcessor, bool>> _matchedConditions =
            new List<Func<Event_UnitHPChange, SkillBehaviourProcessor, bool>>();

        public Factory_OnKillByTheEffect() {
        }

        public void Initialize(JSONNode node) {
            // Ignores the JSON node, and each call appends three more predicates to the shared
            // list.
            SetMatchConditions();
        }

        private void SetMatchConditions() {
            _matchedConditions.Add((eventHpChanged, processor) => eventHpChanged.IsDead);
            _matchedConditions.Add((eventHpChanged, processor) => processor.Target.UnitID == eventHpChanged.TargetUnit.UnitID);
            // Behaviours are compared by ID, so any behaviour in the set with the same ID counts.
            _matchedConditions.Add((eventHpChanged, processor) => processor.EffectSet.Behaviours.Any(x => x.ID == eventHpChanged.CausedBehaviour.ID));
        }

        public HandlerBase NewHandler(SkillBehaviourProcessor processor) {
            return new OnKillByTheEffect(processor, _matchedConditions);
        }

        public string DebugDescription => ToString();
    }
}
