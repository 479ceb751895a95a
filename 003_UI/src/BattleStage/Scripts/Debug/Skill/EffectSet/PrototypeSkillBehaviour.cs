/*
 * A component for one skill behaviour: a trigger that decides when it fires, optional situation
 * filters and the effect parts it runs. ToJson writes a JsonData with three placeholders. It
 * replaces them with the trigger, filter list and part list, each passed through the customizer's
 * ApplyCustomize before its own ToJson. GenerateKeyString builds a name from the part and trigger
 * types.
 */
using System;
using System.Linq;
using UnityEngine;
using Vexe.Runtime.Types;
using Vexe.Runtime.Extensions;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Debug.Skill.EffectSet.Trigger;

namespace BattleStage.Scripts.Debug.Skill.EffectSet
{
    [System.Serializable]
    public class PrototypeSkillBehaviour : VFWHackBehaviour
    {
        [Show, Serialize] public TypeDescription Description = new TypeDescription("<振る舞い>");

        /// <summary>
        /// A new behaviour starts with a T_OnUsed trigger and empty filter and part arrays.
        /// </summary>
        [Show, Serialize, Comment("発動タイミング")]
        public PrototypeEffectTrigger _trigger = new T_OnUsed();

        [Show, Serialize, Comment("発動条件（オプション）"), Display(Seq.LineNumbers | Seq.PerItemRemove | Seq.PerItemDuplicate | Seq.Filter)]
        public PrototypeSituationFilter[] _situationFilters = new PrototypeSituationFilter[] { };

        [Show, Serialize, Comment("発動効果"), Display(Seq.LineNumbers | Seq.PerItemRemove | Seq.PerItemDuplicate | Seq.Filter)]
        public PrototypeSkillEffectPart[] _effectParts = new PrototypeSkillEffectPart[] { };

        private const string TriggerPlaceholder = "%%%TriggerFilters%%%"; 
        private const string SituationFiltersPlaceholder = "%%%SituationFilters%%%";
        private const string BehaviourPartsPlaceholder = "%%%BehaviourParts%%%";

        /// <summary>
        /// Returns null when there are no parts or no trigger. Otherwise part type names, skipping
        /// null parts, are joined with '-' and followed by '.' and the trigger type name. So parts
        /// P_UnitChargeTimeChange and P_UnitChangeTime with T_OnUsed give
        /// "P_UnitChargeTimeChange-P_UnitChangeTime.T_OnUsed", and if every part is null the result
        /// is ".T_OnUsed".
        /// </summary>
        [Hide]
        public string GenerateKeyString()
        {
            if (this._effectParts.IsNullOrEmpty() || this._trigger == null)
            {
                return null;
            }
            
            var names = this._effectParts
                .Where(x => x != null)
                .Select(x => x.GetType().Name)
                .ToArray()
                ;
            return string.Format("{1}.{0}", this._trigger.GetType().Name, string.Join("-", names));
        }
        
        public string ToJson(bool prettyPrint, CustomizerNode_Behaviour customizer = null)
        {
            customizer = customizer ?? new CustomizerNode_Behaviour();
            var jsonData = new JsonData
            {
                description = this.Description.ToString(),
                trigger = TriggerPlaceholder,
                filters = SituationFiltersPlaceholder,
                parts = BehaviourPartsPlaceholder
            };
            var json = JsonUtility.ToJson(jsonData, prettyPrint);
            // A missing trigger is written as the literal null; filters and parts go through
            // ApplyCustomize whether or not they are empty.
            var triggerJson = this._trigger != null ? customizer.ApplyCustomize(this._trigger).ToJson(prettyPrint) : "null";
            json = JsonableBase.ReplaceJson(json, PrototypeSkillBehaviour.TriggerPlaceholder, triggerJson);

            var paramsJson = customizer.ApplyCustomize(this._situationFilters).Select(x => x.ToJson(prettyPrint)).ToList();
            json = JsonableBase.ReplaceJson(json, PrototypeSkillBehaviour.SituationFiltersPlaceholder, paramsJson, prettyPrint);
            
            var partsJson = customizer.ApplyCustomize(this._effectParts).Select(x => x.ToJson(prettyPrint)).ToList();
            json = JsonableBase.ReplaceJson(json, PrototypeSkillBehaviour.BehaviourPartsPlaceholder, partsJson, prettyPrint);
            
            return json;
        }

        [Serializable]
        class JsonData
        {
            public string description;
            public string trigger;
            public string filters;
            public string parts;
        }
    }
}
