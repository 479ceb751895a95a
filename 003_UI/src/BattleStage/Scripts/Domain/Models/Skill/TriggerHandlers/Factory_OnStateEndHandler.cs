/*
 * Builds OnStateEndHandler instances from two JSON arguments: a '|'-separated list of
 * StateEndReason names and a selfExpired flag.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Events;
using BattleStage.Scripts.JsonParser;
using Program.Scripts.Extensions;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers {
    [DebuggerDisplay("{DebugDescription}")]
    public class Factory_OnStateEndHandler : ISkillTriggerHandlerFactory {
        public const string JN_REASONS = "reasons";
        public const char REASON_SEPARATOR = '|';
        private List<StateEndReason> _matchReasons;
        public const string JN_SELF_EXPIRED = "selfExpired";
        private bool _isSelfExpired;

        public Factory_OnStateEndHandler() {
        }

        public void Initialize(JSONNode node) {
            var args = node["arguments"];
            _matchReasons = ParseReasons(args[JN_REASONS].Value);
            _isSelfExpired = args[JN_SELF_EXPIRED].AsBool;
        }

        private List<StateEndReason> ParseReasons(string joinedNames) {
            // Each piece between separators is parsed as a StateEndReason, so two names yield two
            // reasons.
            return EnumExtensions.SplitAndParse<StateEndReason>(joinedNames, REASON_SEPARATOR, true).ToList();
        }

        public HandlerBase NewHandler(SkillBehaviourProcessor processor) {
            // The reason predicate reads _matchReasons when it is tested rather than copying it,
            // so every handler shares the factory's list.
            return new OnStateEndHandler(processor, _isSelfExpired,
                reason => _matchReasons.Contains(reason));
        }

        public string DebugDescription => ToString();
    }
}
