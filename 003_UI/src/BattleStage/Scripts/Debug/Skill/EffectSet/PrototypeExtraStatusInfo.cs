/*
 * Holds the display data of a status change and serializes it: its name, explanation, icon suffix,
 * sort group, priority within that group and persistent visual effect. ToJson writes the plain
 * values through JsonData with a placeholder for the effect. It then has JsonableBase.ReplaceJson
 * put the effect's own JSON, or the literal null, in that placeholder's place.
 */
using System;
using BattleStage.Scripts.Domain;
using UnityEngine;

namespace BattleStage.Scripts.Debug.Skill.EffectSet
{
    [Serializable]
    public class PrototypeExtraStatusInfo
    {
        /// <summary>
        /// The placeholder texts in the defaults are exported as they are when left unedited.
        /// </summary>
        [SerializeField, Header("ステータス変化の説明")]
        private string _explanation = "<説明文を入れてください>";
        public string Explanation { get { return this._explanation; } }
        
        [SerializeField, Header("状態アイコンのResourceIDサフィックス")]
        private string _iconSuffix;
        public string IconResourceSuffix { get { return this._iconSuffix; } }
        
        [SerializeField, Header("ステータス変化名")]
        private string _name = "<名前を入れてください>";
        public string Name { get { return this._name; } }

        /// <summary>
        /// Written to JSON by member name, so renaming a StateSortGroup member changes the exported
        /// value.
        /// </summary>
        [SerializeField, Header("ソートグループ")]
        private StateSortGroup _sortGroup;
        public StateSortGroup SortGroup { get { return this._sortGroup; } }

        [SerializeField, Header("ソートグループ内優先度")]
        private int _priority;
        public int Priority { get { return this._priority; } }

        [SerializeField, Header("継続時効果エフェクト")]
        private ExtraStateEffect _extraStateEffect;
        public ExtraStateEffect ExtraStateEffect { get { return this._extraStateEffect; } }
        private const string ExtraStateEffectPlaceHolder = "%%%ExtraStateEffect%%%";

        public string ToJson(bool prettyPrint)
        {
            var jsonData = new JsonData
            {
                name = this.Name,
                explanation = this.Explanation,
                sortGroup = this.SortGroup.ToString(),
                priority = this.Priority,
                iconSuffix = this.IconResourceSuffix,
                extraStateEffect = ExtraStateEffectPlaceHolder
            };
            var json = JsonUtility.ToJson(jsonData, prettyPrint);
            // A missing effect becomes the literal null rather than an empty object.
            var effectJson = this.ExtraStateEffect != null ?
                this.ExtraStateEffect.ToJson(prettyPrint) : "null";
            json = JsonableBase.ReplaceJson(json, ExtraStateEffectPlaceHolder, effectJson);
            return json;
        }
        
        /// <summary>
        /// Field names are the JSON keys; iconSuffix comes from IconResourceSuffix.
        /// </summary>
        [Serializable]
        public class JsonData
        {
            public string name;
            public string explanation;
            public string sortGroup;
            public string iconSuffix;
            public int priority;
            public string extraStateEffect;
        }
    }
}
