/*
 * Picks a skill-selection result by walking a tree of SkillEvaluator nodes depth-first and in list
 * order. The first node whose tester passes decides the result, and its nested evaluators may
 * replace that result with a more specific one. For example, with top-level evaluators [X, Y],
 * where X's tester fails and Y passes with children [Z] and Z passes, Z's result is returned. If Z
 * had failed, Y's own result would be returned.
 */
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Core;
using UnityEngine;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Skill
{
    /// <summary>
    /// スキル評価器まとめ
    /// </summary>
    public class SkillEvaluatorAggregate
    {
        [Show][SerializeField]
        private List<SkillEvaluator> _evaluators;

        public SkillEvaluatorAggregate(SkillEvaluator[] evaluators)
        {
            // A null array gives an empty list, for which Evaluate returns NotMatch.
            _evaluators = (evaluators != null ? evaluators.ToList() : new List<SkillEvaluator>());
        }

        /// <summary>
        /// 判定を行う
        /// </summary>
        public EvaluationResult Evaluate(TurnSituation situation)
        {
            return Evaluate(situation, _evaluators);
        }

        /// <summary>
        /// Evaluates a single node: a failing tester gives NotMatch, and its children are then
        /// never tested.
        /// </summary>
        private static EvaluationResult Evaluate(TurnSituation situation, SkillEvaluator evaluator)
        {
            //自分自身の評価テストが失敗：不一致扱い
            if (!evaluator.PrimaryTester.Test(situation))
            {
                return EvaluationResult.NotMatch;
            }
            
            //追加評価がない場合は自分自身の値を返す
            if (evaluator.AdvancedEvaluators.IsNullOrEmpty())
            {
                return evaluator.EvaluationResult;
            }
            
            //追加評価の結果を返す（不一致の場合は自分自身の返却値で固定）
            var childResult = Evaluate(situation, evaluator.AdvancedEvaluators);
            // When no child matches, the node falls back to its own result instead of reporting
            // NotMatch.
            if (childResult.Priority == SkillSelectionPriority.NotMatch)
            {
                return evaluator.EvaluationResult;
            }
            return childResult;
        }

        //評価結果のリスト取得
        private static EvaluationResult Evaluate(TurnSituation situation, List<SkillEvaluator> evaluators)
        {
            // Evaluators are tried in list order and the first result that is not NotMatch wins,
            // so list order acts as precedence.
            foreach (var evaluator in evaluators)
            {
                var result = Evaluate(situation, evaluator);
                if (result.Priority != SkillSelectionPriority.NotMatch)
                {
                    return result;
                }
            }

            return EvaluationResult.NotMatch;
        }
    }
}
