/*
 * Turns a list of situation testers and a priority level into one JSON object. ToJson first
 * serializes a JsonData whose testers field holds a placeholder string, because JsonUtility would
 * write nested JSON as an escaped string. It then passes each tester's own ToJson output, as a
 * list, to JsonableBase.ReplaceJson in place of that placeholder.
 */
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Debug.Skill;
using BattleStage.Scripts.Debug.Skill.EffectSet;
using BattleStage.Scripts.Debug.Skill.Values;
using UnityEngine;
using Vexe.Runtime.Types;
using Vexe.Runtime.Extensions;

namespace Assets.BattleStage.Scripts.Debug.Skill
{
    [System.Serializable]
    public class PrototypeAdvancedEvaluator
    {
        [Show, SerializeField, Header("状況マッチ条件")]
        private List<PrototypeSituationTester> _situationTesters = new List<PrototypeSituationTester>();
        [Show, SerializeField, Header("条件マッチ時の適用優先度")]
        private E_SkillPriority _priority = E_SkillPriority.C;

        private const string TestersPlaceholder = "%%%SituationTesters%%%";

        public string ToJson(bool prettyPrint)
        {
            // Only level S gives priority 100; every other level, C included, gives 0, while
            // weight carries the level's enum number.
            var integetWeight = this._priority == E_SkillPriority.S ? 100 : 0;
            var jsonData = new JsonData
            {
                testers = TestersPlaceholder,
                priority = integetWeight,
                weight = (int)_priority
            };

            var json = JsonUtility.ToJson(jsonData, prettyPrint);
            var testersJson = this._situationTesters.Select(x => x.ToJson(prettyPrint)).ToList();
            json = JsonableBase.ReplaceJson(json, TestersPlaceholder, testersJson, prettyPrint);
            
            return json;
        }
        
        [System.Serializable]
        class JsonData
        {
            public string testers;
            public int priority;
            public float weight;
        }
    }
}
