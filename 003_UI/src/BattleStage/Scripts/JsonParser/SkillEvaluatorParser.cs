/*
 * Builds a SkillEvaluatorAggregate from a JSON array of evaluator entries. Each entry becomes a
 * SkillEvaluator with a priority, a weight, one situation tester and its own "advanced"
 * evaluators, which are parsed recursively by the same array method. An absent or empty node
 * becomes null at every level, not an empty array.
 */
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.SituationTester;
using SimpleJSON;

namespace BattleStage.Scripts.JsonParser
{
    public class SkillEvaluatorParser
    {
        public SkillEvaluatorAggregate Parse(SkillMaster skillMaster, JSONNode node)
        {
            var skillEvaluators = ParseSkillEvaluators(skillMaster, node);
            var skillEvaluatorAggregate = new SkillEvaluatorAggregate(skillEvaluators);
            return skillEvaluatorAggregate;
        }

        private SkillEvaluator ParseSkillEvaluator(SkillMaster skillMaster, JSONNode node)
        {
            var situationTester = ParseSituationTesters(skillMaster, node["testers"]);
            // Nesting follows the JSON: each "advanced" array goes back through
            // ParseSkillEvaluators, so the depth is whatever the data holds.
            var advancedEvaluators = ParseSkillEvaluators(skillMaster, node["advanced"]);

            // Normal is the fallback priority and 1.0 the fallback weight passed to the readers.
            var skillSelectionPriority =
                node["priority"].ValueAsEnum<SkillSelectionPriority>(SkillSelectionPriority.Normal);
            var weight = JSONNodeExtensions.AsFloat(node["weight"], 1.0f);

            var skillEvaluator =
                new SkillEvaluator(skillSelectionPriority, weight, situationTester, advancedEvaluators);
            return skillEvaluator;
        }

        private ISituationTester ParseSituationTesters(SkillMaster skillMaster, JSONNode node)
        {
            // With no "testers", the evaluator is built with a null tester.
            if(node.IsNullOrEmpty())
                return null;

            var situationTesters = ParseUtil.ParseWithTypeArray<ISituationTester>(node);

            // A single tester is returned as it is, so only lists of two or more get wrapped in
            // the all-must-match composite.
            if (situationTesters.Length == 1)
            {
                return situationTesters[0];
            }

            //全ての条件を満たす場合、条件に合致する
            var composite = new CompositeSituation_All(situationTesters);
            return composite;
        }

        private SkillEvaluator[] ParseSkillEvaluators(SkillMaster skillMaster, JSONNode node)
        {
            // Returns null rather than an empty array, so Parse can hand null to the
            // SkillEvaluatorAggregate constructor.
            if (node.IsNullOrEmpty())
                return null;

            var evaluators = ParseUtil
                .ParseWithTypeArray<SkillMaster, SkillEvaluator>(skillMaster, node,
                    ParseSkillEvaluator);
            return evaluators;
        }
    }
}
