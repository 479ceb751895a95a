/*
 * Passes when the current skill operator's RemainHpRate is strictly below a ratio read from the
 * node's arguments, with no other check.
 */
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;
using UnityEngine;

namespace BattleStage.Scripts.Domain.Models.SituationTester
{
    /// <summary>
    /// 使用者の体力が指定割合未満か判定します。
    /// Situation = 使用者の状況
    /// </summary>
    public class Situation_LowHPRatio : ISituationTester
    {
        #region fields

        public const string JN_RATIO = "ratio";

        [SerializeField] private float _ratio;

        #endregion

        #region public methods

        public void Initialize(JSONNode node)
        {
            JSONNode args = node["arguments"];
            _ratio = args[JN_RATIO].AsFloat;
        }

        public bool Test(TurnSituation situation)
        {
            // The comparison is strict: with _ratio 0.5, a rate of exactly 0.5 fails and 0.49
            // passes.
            return situation.CurrentSkillSitutation.Operator.RemainHpRate < _ratio;
        }

        #endregion
    

        public string DebugDescription
        {
            get { return ToString(); }
        }
    }
}
