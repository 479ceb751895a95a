/*
 * Trigger filter that compares a target's HP quotient with a configured ratio. Initialize reads
 * the ratio and a condition word from the arguments. SetCondition turns the word into a predicate,
 * and Test applies that predicate to the target.
 */
using System;
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;
using UnityEngine;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Skill.TriggerFilters {
    [DebuggerDisplay("{DebugDescription}")]
    public class TriggerFilter_TargetHPRatio : ISkillBehaveTriggerFilter {
        public const string JN_RATIO = "ratio";
        public const string JN_CONDITION = "condition";
        [SerializeField] private float _ratio;

        [Show]
        [SerializeField]
        private Func<CharacterUnit, bool> _condition;

        /// <summary>
        /// Condition words are matched exactly against these four constants.
        /// </summary>
        private const string GREATER_OR_EQUAL = "以上";
        private const string LESSER_OR_EQUAL = "以下";
        private const string LESSER = "未満";
        private const string GREATER = "より多い";

        public TriggerFilter_TargetHPRatio() {
        }

        public void Initialize(JSONNode node) {
            var args = node["arguments"];
            _ratio = args[JN_RATIO].AsFloat;
            var condition = args[JN_CONDITION].Value;
            SetCondition(condition);
        }

        private void SetCondition(string condition) {
            // Any word other than the four constants leaves _condition unassigned.
            switch (condition) {
                case GREATER_OR_EQUAL:
                    // The lambda reads the _ratio field on every call rather than a captured copy.
                    // For a unit at full HP the quotient is 1, so with a ratio of 1 the
                    // GREATER_OR_EQUAL and LESSER_OR_EQUAL conditions pass while GREATER and
                    // LESSER fail.
                    _condition = x => x.Status.HP.Value / x.Status.MaxHP.Value >= _ratio;
                    break;
                case LESSER_OR_EQUAL:
                    _condition = x => x.Status.HP.Value / x.Status.MaxHP.Value <= _ratio;
                    break;
                case GREATER:
                    _condition = x => x.Status.HP.Value / x.Status.MaxHP.Value > _ratio;
                    break;
                case LESSER:
                    _condition = x => x.Status.HP.Value / x.Status.MaxHP.Value < _ratio;
                    break;
            }
        }

        public bool Test(SkillBehaviour behaviour, SkillProcessData processData, CharacterUnit target, IPersistentState state) {
            return _condition(target);
        }

        public string DebugDescription => ToString();
    }
}
