/*
 * Turns one skill's JSON node into a SkillMaster. The master is built from its base fields first
 * and is then passed into the sub-parsers, which build its target selector, effect sets and
 * evaluator aggregate and attach them to it. Its explanation and resource ID are registered in
 * SkillDataDictionary under the same id before the master is returned.
 */
using System.Collections.Generic;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.View;
using SimpleJSON;

namespace BattleStage.Scripts.JsonParser
{
    public class SkillParser
    {
        public ISkillMaster Parse(SkillMasterID id, JSONNode node)
        {
            // The element is stored as an int in the JSON and cast straight to the Element enum.
            var skillMaster = new SkillMaster(
                id,
                node["name"].Value,
                (BattleStage.Scripts.Domain.BattleUnit.Element)node["element"].AsInt,
                node["recastTurn"].AsInt);

            var targetSelector = new TargetSelectorParser().Parse(skillMaster, node["targetSelector"]);
            // The master must exist before this step, because each sub-parser receives it as an
            // argument.
            skillMaster.TargetSelector = targetSelector;

            //複数効果IDの処理 まとめて配列で受け取る
            var effectSets =
                ParseUtil.ParseWithTypeArray<SkillMaster, SkillEffectSet>(skillMaster, node["effectSet"],
                    ParseEffectSet);

            //配列を一括登録
            skillMaster.AllEffectSets.AddRange(effectSets);

            skillMaster.EvaluatorAggregate = ParseSkillEvaluator(skillMaster, node["evaluators"]);

            //参照用データを登録
            var skillData = new SkillData(skillMaster, node["explanation"].Value, node["resourceID"].Value);
            // This registration is a side effect of every Parse call, keyed by the id passed in.
            SkillDataDictionary.Register(id, skillData);

            return skillMaster;
        }

        private SkillEffectSet ParseEffectSet(SkillMaster master, JSONNode node)
        {
            var skillEffectSet = new SkillEffectSetParser().Parse(master, node);

            return skillEffectSet;
        }


        private SkillEvaluatorAggregate ParseSkillEvaluator(SkillMaster master, JSONNode node)
        {
            var skillEvaluatorAggregate = new SkillEvaluatorParser().Parse(master, node);
            return skillEvaluatorAggregate;
        }
    }
}
