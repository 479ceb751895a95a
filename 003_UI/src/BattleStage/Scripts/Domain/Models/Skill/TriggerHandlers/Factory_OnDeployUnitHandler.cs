/*
 * Creates an OnDeployUnitHandler for each skill behaviour processor. Each handler receives the
 * includeJoinSubUnit flag, which Initialize reads once from the JSON arguments.
 */
using System.Diagnostics;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers {
    [DebuggerDisplay("{DebugDescription}")]
    public class Factory_OnDeployUnitHandler : ISkillTriggerHandlerFactory {
        public const string JN_INCLUDE_JOIN_SUB_UNIT = "includeJoinSubUnit";
        private bool _includeJoinSubunit;

        public Factory_OnDeployUnitHandler() {
        }

        public void Initialize(JSONNode node) {
            var args = node["arguments"];
            _includeJoinSubunit = args[JN_INCLUDE_JOIN_SUB_UNIT].AsBool;
        }

        public HandlerBase NewHandler(SkillBehaviourProcessor processor) {
            // Every call builds a new handler; the factory keeps only the flag.
            return new OnDeployUnitHandler(processor, _includeJoinSubunit);
        }

        public string DebugDescription => ToString();
    }
}
