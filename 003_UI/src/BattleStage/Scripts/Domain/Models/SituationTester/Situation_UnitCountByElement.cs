/*
 * Counts the units of one party whose master-data element is in a configured list, and compares
 * that count with a threshold using "以上" or "以下". Initialize parses the arguments and builds three
 * delegates: one picks the operator's fellow or opponent party, one filters its units by element,
 * and one compares the count. Test chains them in that order on the operator of the current skill
 * situation. The element filter is a deferred LINQ query, so no units are counted until the count
 * delegate enumerates it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.Models.Core;
using Program.Scripts.Extensions;
using SimpleJSON;
using Vexe.Runtime.Types;
using DebugLogger = BattleStage.Scripts.Debug.DebugLogger;

namespace BattleStage.Scripts.Domain.Models.SituationTester
{
    /// <summary>
    /// 属性ごとのユニット数を参照する条件判定
    /// </summary>
    public class Situation_UnitCountByElement : ISituationTester
    {
        public const string JN_COUNT = "count";
        public const string JN_CONDITION = "condition";
        public const string JN_PARTY = "party";
        public const string JN_ELEMENTS = "elements";
        /// <summary>
        /// Several elements come in as one string joined by this character, such as "A|B".
        /// </summary>
        public const char ELEMENT_SEPARATOR = '|';
        [Show]
        private List<Element> _elements;
        private int _count;
        private string _condition;
        private bool _isOpponentParty;
        /// <summary>
        /// These delegates are built once in Initialize and reused on every Test call.
        /// </summary>
        private Func<IEnumerable<CharacterUnit>, bool> _matchedCountCondition;
        private Func<Party, IEnumerable<CharacterUnit>> _matchedElementCondition;
        private Func<CharacterUnit, Party> _matchedPartyCondition;

        private const string GREATER_OR_EQUAL = "以上";
        private const string LESSER_OR_EQUAL = "以下";

        public void Initialize(JSONNode node)
        {
            var args = node["arguments"];

            _elements = ParseElements(args[JN_ELEMENTS].Value);
            _count = args[JN_COUNT].AsInt;
            // _condition must be assigned before SetMatchedCountCondition runs, because that
            // method switches on it.
            _condition = args[JN_CONDITION].Value;
            SetMatchedCountCondition();
            _isOpponentParty = args[JN_PARTY].AsBool;
            SetMatchedPartyCondition();
            // The party is a lambda parameter, so the same filter works for whichever party Test
            // passes in; Contains is a linear search over the parsed list.
            _matchedElementCondition= (party) => party.GetAllUnits().Where(x => _elements.Contains(x.MasterData.Element));
        }

        List<Element> ParseElements(string joinedNames)
        {
            return EnumExtensions.SplitAndParse<Element>(joinedNames, ELEMENT_SEPARATOR, true).ToList();
        }

        void SetMatchedPartyCondition()
        {
            if (_isOpponentParty)
            {
                _matchedPartyCondition = (x) => x.OpponentParty;
            }
            else
            {
                _matchedPartyCondition = (x) => x.FellowParty;
            }
        }

        void SetMatchedCountCondition()
        {
            switch (_condition)
            {
                case GREATER_OR_EQUAL:
                    // _count is read when the lambda runs. Example: with count 2 and 以上, three
                    // matching units pass, and one does not.
                    _matchedCountCondition = (x) => x.Count() >= _count;
                    break;
                case LESSER_OR_EQUAL:
                    _matchedCountCondition = (x) => x.Count() <= _count;
                    break;
            }
        }

        public bool Test(TurnSituation situation)
        {
            Party party = _matchedPartyCondition(situation.CurrentSkillSitutation.Operator);
            // This result is still an unevaluated query; Count inside the count delegate
            // enumerates it.
            var units = _matchedElementCondition(party);

            var result = _matchedCountCondition(units);

            return result;
        }

        public string DebugDescription { get { return this.ToString(); } }
    }
}
