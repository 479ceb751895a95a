/*
 * Builds OnTargetActionHandler instances from a beforeAction flag and a '|'-separated list of
 * BattlePhase names. The phase predicate is chosen by how many phases were parsed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.JsonParser;
using Program.Scripts.Extensions;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers {
    [DebuggerDisplay("{DebugDescription}")]
    public class Factory_OnTargetActionHandler : ISkillTriggerHandlerFactory {
        public const string JN_VALID_PHASE = "validPhase";
        public const string JN_BEFORE_ACTION = "beforeAction";
        public const char PHASE_SEPARATOR = '|';
        private bool _beforeAction;
        private List<BattlePhase> _matchPhases;

        public Factory_OnTargetActionHandler() {
        }

        public void Initialize(JSONNode node) {
            var args = node["arguments"];
            _beforeAction = args[JN_BEFORE_ACTION].AsBool;
            _matchPhases = ParsePhases(args[JN_VALID_PHASE].Value);
        }

        private List<BattlePhase> ParsePhases(string joinedNames) {
            return EnumExtensions.SplitAndParse<BattlePhase>(joinedNames, PHASE_SEPARATOR, true).ToList();
        }


        public HandlerBase NewHandler(SkillBehaviourProcessor processor) {
            // A single phase is captured in a local and compared directly.
            if (_matchPhases.Count == 1) {
                var target = _matchPhases[0];
                return new OnTargetActionHandler(processor, _beforeAction, phase => phase == target);
            } else if (_matchPhases.Count >= 4) {
                return new OnTargetActionHandler(processor, _beforeAction, _ => true);
            } else {
                // Two or three entries, or none, test membership in the list, so an empty list
                // matches no phase.
                return new OnTargetActionHandler(processor, _beforeAction, phase => _matchPhases.Contains(phase));
            }
        }

        public string DebugDescription => ToString();
    }
}
