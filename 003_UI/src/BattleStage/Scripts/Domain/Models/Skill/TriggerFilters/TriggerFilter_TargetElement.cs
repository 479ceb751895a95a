/*
 * Trigger filter that passes when the target's master-data element is in a configured list. The
 * list is parsed once in Initialize from the '|'-separated arguments.elements string.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using Program.Scripts.Extensions;
using SimpleJSON;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Skill.TriggerFilters {
    [DebuggerDisplay("{DebugDescription}")]
    public class TriggerFilter_TargetElement : ISkillBehaveTriggerFilter {
        public const string JN_ELEMENTS = "elements";
        public const char ELEMENT_SEPARATOR = '|';

        [Show]
        private List<Element> _elements;

        public TriggerFilter_TargetElement() {
        }

        public void Initialize(JSONNode node) {
            var args = node["arguments"];
            _elements = ParseElements(args[JN_ELEMENTS].Value);
        }

        private List<Element> ParseElements(string joinedNames) {
            // Splits on ELEMENT_SEPARATOR and parses each piece as an Element, so two names joined
            // by '|' yield a two-entry list.
            return EnumExtensions.SplitAndParse<Element>(joinedNames, ELEMENT_SEPARATOR, true).ToList();
        }

        public bool Test(SkillBehaviour behaviour, SkillProcessData processData, CharacterUnit target, IPersistentState state) {
            // A plain membership test, so the same element listed twice changes nothing. Only the
            // target's MasterData element is consulted, not the skill's element.
            return _elements.Contains(target.MasterData.Element);
        }

        public string DebugDescription => ToString();
    }
}
