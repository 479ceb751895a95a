/*
 * Tests whether any unit in a chosen group has HP divided by MaxHP passing one comparison against
 * a configured ratio. Initialize reads the ratio, the comparison word and the myseft flag. It
 * builds a predicate in SetCondition and a group selector in SetFilter. Test applies the selector
 * to the current skill operator and succeeds when any selected unit matches.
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
    /// 味方が特定の HP 割合を持つかを判定
    /// CurrentSkillState の Operator の fellow を、自分自身含む意識します。
    /// </summary>
    public class Situation_FellowUnitHPRatio : ISituationTester
    {
        #region fields

        public const string JN_RATIO = "ratio";
        public const string JN_CONDITION = "condition";
        public const string JN_MYSEFT = "myseft";

        [SerializeField] private float _ratio;


        [Show, SerializeField] private Func<CharacterUnit, bool> _matchCondition;

        private Func<CharacterUnit, IEnumerable<CharacterUnit>> _filter;
        private bool _isMySeft;

        private const string GREATER_OR_EQUAL = "以上";
        private const string LESSER_OR_EQUAL = "以下";
        private const string LESSER = "未満";
        private const string GREATER = "より多い";

        #endregion

        #region public methods

        public void Initialize(JSONNode node)
        {
            JSONNode args = node["arguments"];
            _ratio = args[JN_RATIO].AsFloat;
            string conditionCriteria = args[JN_CONDITION].Value;
            SetCondition(conditionCriteria);
            _isMySeft = args[JN_MYSEFT].AsBool;
            SetFilter();
        }

        void SetFilter()
        {
            if (_isMySeft)
            {
                _filter = x => new List<CharacterUnit>() {x};
                return;
            }
            // No unit is excluded here: the full GetAllUnits result of the operator's fellow party
            // is tested. Setting myseft to true narrows the group to the operator alone.
            _filter = x => x.FellowParty.GetAllUnits();
        }

        void SetCondition(string condition)
        {
            // Only the four constants are recognised; any other word leaves _matchCondition as it
            // was. The stored lambdas read _ratio each time they are called.
            switch (condition)
            {
                case GREATER_OR_EQUAL:
                    _matchCondition = x => x.Status.HP.Value/x.Status.MaxHP.Value >= _ratio;
                    break;
                case LESSER_OR_EQUAL:
                    _matchCondition = x => x.Status.HP.Value/x.Status.MaxHP.Value <= _ratio;
                    break;
                case GREATER:
                    _matchCondition = x => x.Status.HP.Value/x.Status.MaxHP.Value > _ratio;
                    break;
                case LESSER:
                    _matchCondition = x => x.Status.HP.Value/x.Status.MaxHP.Value < _ratio;
                    break;
            }
        }

        public bool Test(TurnSituation situation)
        {
            IEnumerable<CharacterUnit> units = _filter(situation.CurrentSkillSitutation.Operator);
            // Any returns false for an empty group and stops at the first match. Example: _ratio
            // 0.3 with LESSER and one ally whose quotient is 0.2 gives true.
            return units.Any(x => _matchCondition(x));
        }

        #endregion
    

        public string DebugDescription
        {
            get { return ToString(); }
        }
    }
}
