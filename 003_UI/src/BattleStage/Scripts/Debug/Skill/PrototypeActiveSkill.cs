/*
 * Exports an active skill: the auto skill's fields plus a recast turn count and the evaluators
 * found on the same GameObject. ToJson follows the base class's pattern. It writes placeholders
 * with JsonUtility, then splices in the target selector, the effect sets and an array of
 * PrototypeSkillEvaluator JSON. The type is written as "active" rather than "auto".
 */
using System;
using System.Linq;
using Assets.BattleStage.Scripts.Debug.Skill;
using BattleStage.Scripts.Debug.Skill.EffectSet;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Effect;
using DG.Tweening;
using Program.Scripts.Domains.Character;
using UnityEngine;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill
{
    /// <summary>
    /// Unity adds a PrototypeSkillEvaluator when this component is added, so the evaluators array
    /// has at least one entry.
    /// </summary>
    [RequireComponent(typeof(PrototypeSkillEvaluator))]
    public class PrototypeActiveSkill : PrototypeAutoSkill
    {
        [Show]
        [UnityEngine.SerializeField]
        [Category("Primitive")]
        private int _recastTurn;

        /// <summary>
        /// Declared again here because the base class's placeholder constants are private.
        /// </summary>
        private const string TargetSelectorPlaceholder = "%%%TargetSelector%%%";
        private const string EffectSetPlaceholder      = "%%%EffectSet%%%";
        private const string EvaluatorsPlaceholder     = "%%%Evaluators%%%";

        [Hide]
        private PrototypeSkillEvaluator[] SkillEvaluators { get { return GetComponents<PrototypeSkillEvaluator>(); } }

        public override string ToJson()
        {
            const bool prettyPrint = true;

            var data = new JsonData
            {
                type = "active",
                name = _name,
                explanation = _explanation,
                element = _element,
                resourceID = _resourceID,
                recastTurn = _recastTurn,
                targetSelector = TargetSelectorPlaceholder,
                effectSet = EffectSetPlaceholder,
                evaluators = EvaluatorsPlaceholder
            };
            var json = JsonUtility.ToJson(data, prettyPrint);

            // Throws ArgumentException when no target selector is set, and ExportJson turns that
            // into the displayed result text.
            VerifyTargetSelector();

            {
                var targetJson = CustomizeFields.JsonStringify(TargetSelector, prettyPrint);
                json = JsonableBase.ReplaceJson(json, TargetSelectorPlaceholder, targetJson);
            }

            {
                var effectJson = CustomizeFields.JsonStringify(GetEffectSets(), prettyPrint);
                // ReplaceJson joins the effect set strings into one JSON array.
                json = JsonableBase.ReplaceJson(json, EffectSetPlaceholder, effectJson, prettyPrint);
            }

            {
                var evaluators = SkillEvaluators.Select(x => x.ToJson(prettyPrint)).ToList();
                json = JsonableBase.ReplaceJson(json, EvaluatorsPlaceholder, evaluators, prettyPrint);
            }

            return json;
        }


        [Serializable]
        class JsonData
        {
            public string type;
            public string name;
            public string explanation;
            public Element element;
            public string resourceID;
            public int recastTurn;
            public string targetSelector;
            public string effectSet;
            public string evaluators;
        }
    }
}
