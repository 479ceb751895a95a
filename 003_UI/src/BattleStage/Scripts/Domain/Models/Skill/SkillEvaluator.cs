/*
 * Describes one node of a skill-selection rule: the result to return when its situation tester
 * passes, plus nested evaluators that may refine that result. SkillEvaluatorAggregate walks these
 * nodes.
 */
using System.Collections.Generic;
using BattleStage.Scripts.Domain.BattleUnits.Skill.Atuo;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.SituationTester;
using UnityEngine;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Skill
{
    /// <summary>
    /// 評価器
    /// </summary>
    public class SkillEvaluator
    {
        /// <summary>
        /// The result returned when this node's tester passes and no nested evaluator matches.
        /// </summary>
        [Show][Comment("条件に一致した場合の評価")]
        private EvaluationResult _result;

        [System.Obsolete]
        public SkillEvaluator(
            SkillPriority priority,
            ISituationTester situationTester = null)
        {
            //基本SかAの2択しかないので単純マイグレーション
            var selectionType = (priority == SkillPriority.S) ? SkillSelectionPriority.Highest : SkillSelectionPriority.Normal;
            // Priority S maps to Highest and every other value to Normal, and the enum's integer
            // value becomes the weight. AdvancedEvaluators is not assigned here and stays null.
            _result = new EvaluationResult(selectionType, (int) priority);
            PrimaryTester = situationTester ?? EmptySituationTester.Instance;
        }

        public SkillEvaluator(
            EvaluationResult result,
            ISituationTester situationTester = null,
            SkillEvaluator[] advancedEvaluators = null)
        {
            _result = result;
            // A null tester becomes EmptySituationTester.Instance, so PrimaryTester is never null.
            PrimaryTester = situationTester ?? EmptySituationTester.Instance;
            // A null array gives an empty list, and a given array is copied into a new list.
            AdvancedEvaluators = advancedEvaluators != null ? new List<SkillEvaluator>(advancedEvaluators) : new List<SkillEvaluator>();
        }

        public SkillEvaluator(
            SkillSelectionPriority priority,
            float weight,
            ISituationTester situationTester = null,
            SkillEvaluator[] advancedEvaluators = null) : this(new EvaluationResult(priority, weight), situationTester, advancedEvaluators)
        {
        }

        public EvaluationResult EvaluationResult => _result;

        public List<SkillEvaluator> AdvancedEvaluators { get; private set; }

        /// <summary>
        /// Returns A whatever priority was passed to the constructor.
        /// </summary>
        [System.Obsolete]
        public SkillPriority Priority => SkillPriority.A;

        public ISituationTester PrimaryTester { get; private set; }
    }
}
