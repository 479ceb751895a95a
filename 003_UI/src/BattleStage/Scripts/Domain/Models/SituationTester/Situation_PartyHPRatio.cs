/*
 * Tests whether one party's HP ratio meets a configured threshold, for example "at or below half
 * of total max HP". Initialize reads a ratio, a comparison word and a party flag from the node's
 * "arguments" child. It turns them into two delegates: _filter picks a party relative to a unit,
 * and _matchCondition compares that party's total HP over total max HP with the ratio. Test runs
 * them in that order on the operator of the current skill situation, so Initialize must run before
 * Test.
 */
using System;
using Vexe.Runtime.Types;
using SimpleJSON;
using DebugLogger = BattleStage.Scripts.Debug.DebugLogger;

namespace BattleStage.Scripts.Domain.Models.SituationTester
{
    /// <summary>
    /// パーティのHP割合を参照する条件判定
    /// </summary>
    public class Situation_PartyHPRatio : ISituationTester
    {
        /// <summary>
        /// Keys looked up inside the "arguments" child of the node passed to Initialize.
        /// </summary>
        public const string JN_RATIO = "ratio";
        public const string JN_CONDITION = "condition";
        public const string JN_PARTY = "party";
        [UnityEngine.SerializeField]
        private float _ratio;
        private bool _isOpponentParty;
        [Vexe.Runtime.Types.Show]
        [UnityEngine.SerializeField]
        private Func<Party, bool> _matchCondition = null;
        private Func<CharacterUnit, Party> _filter = null;

        /// <summary>
        /// The "condition" argument must equal one of these words exactly; no other word assigns a
        /// comparison.
        /// </summary>
        private const string GREATER_OR_EQUAL = "以上";
        private const string LESSER_OR_EQUAL = "以下";
        private const string LESSER = "未満";
        private const string GREATER = "より多い";

        public void Initialize(JSONNode node)
        {
            var args = node["arguments"];

            _ratio = args[JN_RATIO].AsFloat;
            string cond = args[JN_CONDITION].Value;
            SetCondition(cond);
            // True selects the operator's opponent party and false selects its fellow party.
            _isOpponentParty = args[JN_PARTY].AsBool;
            // SetParty reads _isOpponentParty, so it has to run after that field is assigned.
            SetParty();
        }

        void SetParty()
        {
            if (_isOpponentParty)
            {
                _filter = (x) => x.OpponentParty;
            }
            else
            {
                _filter = (x) => x.FellowParty;
            }
        }

        void SetCondition(string condition)
        {
            switch (condition)
            {
                case GREATER_OR_EQUAL:
                    // The float cast keeps the fraction; without it, integer division would yield
                    // 0 for any partly damaged party. Example: 300 HP of 1000 gives 0.3, which
                    // with ratio 0.5 fails 以上 but passes 以下 and 未満.
                    _matchCondition = (x) => x.TotalHP / (float)x.TotalMaxHP >= _ratio;
                    break;
                case LESSER_OR_EQUAL:
                    _matchCondition = (x) => x.TotalHP / (float)x.TotalMaxHP <= _ratio;
                    break;
                case GREATER:
                    _matchCondition = (x) => x.TotalHP / (float)x.TotalMaxHP > _ratio;
                    break;
                case LESSER:
                    _matchCondition = (x) => x.TotalHP / (float)x.TotalMaxHP < _ratio;
                    break;
            }
        }

        public bool Test(Core.TurnSituation situation)
        {
            // The party is resolved on every call, so it follows whichever unit is operating the
            // current skill.
            Party party = _filter(situation.CurrentSkillSitutation.Operator);
            return _matchCondition(party);
        }

        public string DebugDescription { get { return this.ToString(); } }
    }
}
