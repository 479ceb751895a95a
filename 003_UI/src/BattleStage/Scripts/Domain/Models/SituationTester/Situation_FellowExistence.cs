/*
 * Tests how many units of the operator's fellow party have an Exists flag equal to a configured
 * value, and compares that number with a configured count. Initialize reads the count, the
 * comparison word and the exist flag, then builds a counting predicate and a party filter. Test
 * applies the filter to the current operator's fellow party and then applies the predicate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;
using UnityEngine;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.SituationTester
{
    /// <summary>
    /// 使用者の味方内の生存数を判別します。
    /// Situation = 使用者の状況
    /// </summary>
    public class Situation_FellowExistence : ISituationTester
    {
        #region fields

        public const string JN_COUNT = "count";
        public const string JN_CONDITION = "condition";
        public const string JN_EXIST = "exist";

        [SerializeField]
        private int _count;

        private string _condition;

        [Show, SerializeField] private Func<IEnumerable<CharacterUnit>, bool> _matchedExistedCountCondition;

        private Func<Party, IEnumerable<CharacterUnit>> _matchedExistedCondition;

        private const string GREATER_OR_EQUAL = "以上";
        private const string LESSER_OR_EQUAL = "以下";

        [SerializeField] private bool _exist = true;

        #endregion

        #region public methods

        public void Initialize(JSONNode node)
        {
            JSONNode args = node["arguments"];
            _count = args[JN_COUNT].AsInt;
            _condition = args[JN_CONDITION].Value;
            // Runs after _condition is read because its switch reads that field. The lambdas it
            // stores read _count only when they are called.
            SetExistedCountCondition();
            _exist = args[JN_EXIST].AsBool;
            _matchedExistedCondition = fellowParty => { return fellowParty.GetAllUnits().Where(x => x.Exists == _exist); };
        }

        void SetExistedCountCondition()
        {
            // Only GREATER_OR_EQUAL and LESSER_OR_EQUAL are recognised; any other word leaves the
            // predicate as it was.
            switch (_condition)
            {
                case GREATER_OR_EQUAL:
                    _matchedExistedCountCondition = x => x.Count() >= _count;
                    break;
                case LESSER_OR_EQUAL:
                    _matchedExistedCountCondition = x => x.Count() <= _count;
                    break;
            }
        }

        public bool Test(TurnSituation situation)
        {
            Party fellowParty = situation.CurrentSkillSitutation.Operator.FellowParty;
            IEnumerable<CharacterUnit> units = _matchedExistedCondition(fellowParty);
            
            // Example: _exist true, _count 2 and GREATER_OR_EQUAL, with three units whose Exists
            // is true, gives 3 >= 2, so the test returns true.
            return _matchedExistedCountCondition(units);
        }

        #endregion
    

        public string DebugDescription
        {
            get { return ToString(); }
        }
    }
}
