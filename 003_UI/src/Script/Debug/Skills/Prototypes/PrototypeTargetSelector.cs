/*
 * Builds the JSON for a target selector prototype from one target source and a list of filters.
 * ToJson first serializes a small JsonData object whose source and filters fields hold placeholder
 * strings. It then swaps each placeholder for the JSON of the customized source and filters.
 */
using System;
using System.Linq;
using UnityEngine;
using BattleStage.Scripts.Debug;
using Vexe.Runtime.Types;
using BattleStage.Scripts.Debug.Skill;
using BattleStage.Scripts.Debug.Skill.Edit;
using Vexe.Runtime.Extensions;

namespace Script.Debug.Skills.Prototypes
{
    public class PrototypeTargetSelector : VFWHackBehaviour
    {
        [Show, Serialize, Comment("絞込条件"), Display(Seq.Readonly | Seq.PerItemRemove | Seq.GuiBox | Seq.Filter)] public PrototypeTargetFilter[] _filters;

        [System.Serializable]
        public class JsonData
        {
            public string description;
            public string source;
            public string filters;
        }

        /// <summary>
        /// The placeholders let JsonUtility lay out the outer object first. The nested JSON is
        /// substituted afterwards by JsonableBase.ReplaceJson, instead of being stored as an
        /// escaped string value.
        /// </summary>
        private const string TargetSourcePlaceholder = "%%%TargetSource%%%";
        private const string TargetFiltersPlaceholder = "%%%TargetFilters%%%";

        [Show, Serialize] public TypeDescription Description = new TypeDescription("<ターゲット選択モジュール>");
        [Show, Serialize, Comment("ターゲットソース（ユニット|パーティー）")] public PrototypeTargetSource _source = new TS_Unit();

        /// <summary>
        /// With no customizer argument, a default CustomizerNode_TargetSelector is created, so the
        /// source and filters still pass through ApplyCustomize.
        /// </summary>
        public string ToJson(bool prettyPrint, CustomizerNode_TargetSelector customizer = null)
        {
            if (customizer == null)
                customizer = new CustomizerNode_TargetSelector();

            // Set Description
            var description = new JsonData()
            {   
                description = Description.ToString(),
                source = TargetSourcePlaceholder,
                filters = TargetFiltersPlaceholder,
            };
            string json = JsonUtility.ToJson(description, prettyPrint);

            // Set TargetSource
            var tSource = customizer.ApplyCustomize(_source);
            string sourceJson = tSource.ToJson(prettyPrint);
            json = JsonableBase.ReplaceJson(json, TargetSourcePlaceholder, sourceJson);

            // Set TargetFilters
            var filters = customizer.ApplyCustomize(_filters).Select(x => x.ToJson(prettyPrint)).ToList();
            // Each filter becomes its own JSON string, and the list overload of ReplaceJson, given
            // the prettyPrint flag, places them into the filters slot.
            json = JsonableBase.ReplaceJson(json, TargetFiltersPlaceholder, filters, prettyPrint);

            return json;
        }
    }
}
