/*
 * Builds the JSON for one auto-battle selection rule: a description, a list of situation testers,
 * a priority bonus, a weight and a list of advanced evaluators. ToJson first lets JsonUtility
 * write the fixed fields, with placeholder strings in the two list slots. It then swaps each
 * quoted placeholder for a JSON array built from the children's own ToJson output.
 * PrototypeActiveSkill collects every one of these components on its GameObject into its
 * evaluators array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Debug;
using BattleStage.Scripts.Debug.Skill;
using BattleStage.Scripts.Debug.Skill.Values;
using UnityEngine;
using Vexe.Runtime.Types;

namespace Assets.BattleStage.Scripts.Debug.Skill
{
    [Serializable]
    public class PrototypeSkillEvaluator : VFWHackBehaviour
    {
        private const string TestersPlaceholder = "%%%SituationTesters%%%";
        private const string AdvancedEvaluatorsPlaceholder = "%%%AdvancedEvaluators%%%";

        [Show]
        [Serialize]
        private TypeDescription Description = new TypeDescription("<オートバトル時の選択条件判定モジュール>");

        [Show]
        [Serialize]
        [HeaderVFW(0, "状況マッチ条件")]
        [Comment(1, "空っぽだと常に適合と判断します")]
        private List<PrototypeSituationTester> _situationTesters = new List<PrototypeSituationTester>();

        [Show]
        [Serialize]
        [HeaderVFW("条件マッチ時の適用優先度")]
        private E_SkillPriority _priority = E_SkillPriority.C;

        [Show]
        [Serialize]
        [Comment ("さらに絞り込んで優先度適用")]
        private List<PrototypeAdvancedEvaluator> _advancedEvaluators = new List<PrototypeAdvancedEvaluator>();

        public string ToJson(bool prettyPrint)
        {
            // Only priority S earns the 100 bonus and every other grade writes 0, so the default C
            // gives priority 0.
            int sPriorityBonus = _priority == E_SkillPriority.S ? 100 : 0;
            string json = JsonUtility.ToJson(new JsonData
            {
                description = Description.ToString(),
                testers = TestersPlaceholder,
                priority = sPriorityBonus,
                weight = (float)_priority,
                advanced = AdvancedEvaluatorsPlaceholder
            }, prettyPrint);

            {
                // An empty tester list becomes [] in the output, since ReplaceJson still wraps the
                // joined elements in brackets.
                var testers = _situationTesters.Select(x => x.ToJson(prettyPrint)).ToList();
                json = JsonableBase.ReplaceJson(json, TestersPlaceholder, testers, prettyPrint);
            }

            {
                IEnumerable<string> advanced = _advancedEvaluators.Select(x => x.ToJson(prettyPrint)).ToList();
                json = JsonableBase.ReplaceJson(json, AdvancedEvaluatorsPlaceholder, advanced, prettyPrint);
            }

            return json;
        }

        [Serializable]
        class JsonData
        {
            public string description;
            public string testers;
            public int priority;
            public float weight;
            public string advanced;
        }
    }
}
