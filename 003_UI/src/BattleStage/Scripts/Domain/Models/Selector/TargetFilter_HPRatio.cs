/*
 * Keeps the units whose HP divided by MaxHP passes one comparison against a configured threshold.
 * Initialize reads the threshold and a comparison word from the node's arguments, then
 * SetCondition turns the word into a predicate stored in _condition. Filter applies that predicate
 * to each unit.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;
using UnityEngine;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Selector
{
    /// <summary>
    /// 特定の HP 割合を期する存在かを判定してキャラクターを選出します。
    /// </summary>
    [DebuggerDisplay("{DebugDescription}")]
    public class TargetFilter_HPRatio : ITargetFilter
    {
        #region fields

        public const string JN_PERCENTAGE = "percentage";
        public const string JN_CONDITION = "condition";

        [SerializeField] private float _percentage;

        /// <summary>
        /// Built once by SetCondition. Its lambdas read _percentage each time they are called, so
        /// they see the field's current value.
        /// </summary>
        [Show, SerializeField] private Func<CharacterUnit, bool> _condition;

        private const string GREATER_OR_EQUAL = "以上";
        private const string LESSER_OR_EQUAL = "以下";
        private const string LESSER = "未満";
        private const string GREATER = "より多い";

        #endregion

        #region public methods

        public void Initialize(JSONNode node)
        {
            JSONNode args = node["arguments"];
            _percentage = args[JN_PERCENTAGE].AsFloat;
            string conditionCriteria = args[JN_CONDITION].Value;
            SetCondition(conditionCriteria);
        }

        void SetCondition(string condition)
        {
            // Only the four constants below are recognised; any other word leaves _condition as it
            // was. Example: percentage 0.5 with GREATER_OR_EQUAL keeps a unit whose quotient is
            // 0.5 and drops one at 0.4.
            switch (condition)
            {
                case GREATER_OR_EQUAL:
                    _condition = x => x.Status.HP.Value/x.Status.MaxHP.Value >= _percentage;
                    break;
                case LESSER_OR_EQUAL:
                    _condition = x => x.Status.HP.Value/x.Status.MaxHP.Value <= _percentage;
                    break;
                case GREATER:
                    _condition = x => x.Status.HP.Value/x.Status.MaxHP.Value > _percentage;
                    break;
                case LESSER:
                    _condition = x => x.Status.HP.Value/x.Status.MaxHP.Value < _percentage;
                    break;
            }
        }

        public IEnumerable<CharacterUnit> Filter(IEnumerable<CharacterUnit> input)
        {
            // Where is deferred, so each unit is tested only when the caller enumerates the
            // result.
            var result = input.Where(x => _condition(x));

            return result;
        }



        public string DebugDescription
        {
            get { return ToString(); }
        }

        #endregion
    }
}
