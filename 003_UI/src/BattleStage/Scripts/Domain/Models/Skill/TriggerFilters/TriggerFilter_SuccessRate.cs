/*
 * Trigger filter that passes at random. Initialize reads arguments.probability from the JSON node,
 * and each Test call draws a fresh BattleHelper.ExecModelLottery with that value. Test ignores the
 * behaviour, the process data, the target and the state.
 */
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;
using UnityEngine;

namespace BattleStage.Scripts.Domain.Models.Skill.TriggerFilters {
    [DebuggerDisplay("{DebugDescription}")]
    public class TriggerFilter_SuccessRate : ISkillBehaveTriggerFilter {
        public const string JN_PROBABILITY = "probability";

        private float _probability;

        public TriggerFilter_SuccessRate() {
        }

        public void Initialize(JSONNode node) {
            var args = node["arguments"];
            _probability = args[JN_PROBABILITY].AsFloat;
        }

        public bool Test(SkillBehaviour behaviour, SkillProcessData processData, CharacterUnit target, IPersistentState state) {
            return BattleHelper.ExecModelLottery(_probability);
        }

        public string DebugDescription => ToString();
    }
}
