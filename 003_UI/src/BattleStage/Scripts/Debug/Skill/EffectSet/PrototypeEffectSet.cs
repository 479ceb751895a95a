/*
 * Defines one effect set as a component and exports it, together with components on the same
 * GameObject, as one JSON object. ToJson serializes a JsonData of plain values and placeholder
 * strings. It then replaces each placeholder with nested JSON for the target selector, every
 * PrototypeSkillBehaviour, the PrototypePersistentState and the optional use effect. A
 * CustomizerNode_EffectSet, made new when none is passed, supplies the accuracy and stringifies
 * the nested parts.
 */
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Domain.Models.Skill;
using UnityEngine;
using Vexe.Runtime.Types;
using Vexe.Runtime.Extensions;
using Script.Debug.Skills.Prototypes;
using BattleStage.Scripts.JsonParser;

namespace BattleStage.Scripts.Debug.Skill.EffectSet
{
    [DefineCategory("Categorize", fade: 2.0f)]
    public class PrototypeEffectSet : VFWHackBehaviour
    {
        [Hide, DontSerialize] private int _effectSetID;

        /// <summary>
        /// Built from the Unity instance id and used by EffectSetPrefabRegistry.AssignId as its map
        /// key; unlike GetID it does not come from the persistent id.
        /// </summary>
        public string GUID
        {
            get { return GetInstanceID().ToString(); }
        }

        [Show, DontSerialize, Comment("プレハブを特定するID")]
        int EffectSetPrefabID
        {
            get { return this.GetID().Value; }
        }
        
        [Show, Serialize, HeaderVFW("効果種別"), Category("Categorize")]
        Category _category;

        [Show, Serialize, PerItem, Popup("PickTags"), Display(Seq.PerItemRemove)]
        [Category("Categorize")]
        List<string> _categoryTags;

        [Show, Serialize, Comment("P_AddEffectSetの対象にする場合On")]
        bool IsDelay;

        [Show, Serialize]
        [HeaderVFW(level: 0, text: "使用時に表示するエフェクト[Option]")]
        PrototypeActivateEffectSettingOnUse ExtraEffect;

        [Show, Serialize, HeaderVFW("別対象選択（オプション）")]
        PrototypeTargetSelector _target;
        const string TargetSelectorPlaceholder = "%%%TargetSelectorOld%%%";

        /// <summary>
        /// Names go through ToSafeTagName before being added; duplicates are not rejected here but
        /// are dropped by Distinct when ToJson writes the tags.
        /// </summary>
        [Show]
        [Comment("一部の記号は'_'に変換されます")]
        [Category("Categorize")]
        void CreateNewTag(string name)
        {
            var safeName = SkillEffectSetParser.ToSafeTagName(name);
            this._categoryTags.Add(safeName);
        }

        [Show, Serialize]
        public TypeDescription Description = new TypeDescription(
            "一時効果と継続効果に共通で最も基本的な情報");

        [Show, Serialize, HeaderVFW("命中率")] float _accuracy = 1f;
        [Hide] public PrototypeTargetSelector TargetSelector { get { return this._target; } }
        [Hide] public float Accuracy { get { return this._accuracy; } }

        /// <summary>
        /// NaN means unset; ToJson writes it as double.MaxValue, so with smaller values firing
        /// first an unset set comes after any set value, for example after 5 or -3.
        /// </summary>
        [Show, Serialize, HeaderVFW("発動優先度（小さい順、マイナス可）")]
        double _triggerPriority = double.NaN;

        private const string ActivateEffectPlaceholder = "%%%ActivateEffectSetting%%%";
        
        /// <summary>
        /// Read from the same GameObject on each access, so the persistent state is a sibling
        /// component rather than a serialized field.
        /// </summary>
        [Hide] public PrototypePersistentState PersistentState { get { return this.GetComponent<PrototypePersistentState>(); } }
        private const string PersistentStatePlaceholder = "%%%PersistentState%%%";

        /// <summary>
        /// Every PrototypeSkillBehaviour on the same GameObject, in the order GetComponents returns
        /// them.
        /// </summary>
        [Hide] public PrototypeSkillBehaviour[] SkillBehaviours { get { return this.GetComponents<PrototypeSkillBehaviour>(); } }
        private const string SkillBehavioursPlaceholder = "%%%SkillBehaviours%%%";

        string[] PickTags()
        {
            return new string[] {};
        }

        public string ToJson(bool prettyPrint, CustomizerNode_EffectSet customizer = null)
        {
            customizer = customizer ?? new CustomizerNode_EffectSet();
            // Tags are deduplicated and joined by newlines, so ["fire", "ice", "fire"] becomes
            // "fire\nice".
            var jsonData = new JsonData
            {
                id = this.GetID().Value,
                description = this.Description.ToString(),
                category = this._category.ToString(),
                categoryTags = string.Join("\n", this._categoryTags.Distinct().ToArray()),
                targetSelector = TargetSelectorPlaceholder,
                behaviours = SkillBehavioursPlaceholder,
                extraEffect = ActivateEffectPlaceholder,
                persistentState = PersistentStatePlaceholder,
                accuracy = customizer.GetAccuracy(this),
                priority = double.IsNaN(this._triggerPriority) ? double.MaxValue : this._triggerPriority,
                isdelay = this.IsDelay
            };
            // JsonUtility writes the placeholders as quoted strings; each ReplaceJson call below
            // swaps one for nested JSON, so every placeholder constant must stay distinct within
            // the output.
            var json = JsonUtility.ToJson(jsonData, prettyPrint);
            
            var targetSelectorJson = customizer.JsonStringify(this._target, prettyPrint);
            json = JsonableBase.ReplaceJson(json, TargetSelectorPlaceholder, targetSelectorJson);
            
            var behavioursJson = customizer.JsonStringify(this.SkillBehaviours, prettyPrint);
            json = JsonableBase.ReplaceJson(json, SkillBehavioursPlaceholder, behavioursJson, prettyPrint);

            var persistentJson = customizer.JsonStringify(this.PersistentState, prettyPrint);
            json = JsonableBase.ReplaceJson(json, PersistentStatePlaceholder, persistentJson);

            // The use effect is written only when it exists and names a resource; otherwise the
            // literal null goes in, so an empty resource string counts as no effect.
            string extraEffectSettingJson = 
                this.ExtraEffect != null && !this.ExtraEffect.EffectResource.IsNullOrEmpty() ?
                        this.ExtraEffect.ToJson(prettyPrint) : "null";
            
            
            json = JsonableBase.ReplaceJson(json, ActivateEffectPlaceholder, extraEffectSettingJson);
            return json;
        }
        [System.Serializable]
        class JsonData
        {
            public int id;
            public string description;
            public string category;
            public string categoryTags;
            public string targetSelector;
            public string behaviours;
            public string extraEffect;
            public string persistentState;
            public float accuracy;
            public double priority;
            public bool isdelay;
        }

        /// <summary>
        /// Wraps GetPersistentId; this value is both the JSON id and the prefab id shown in the
        /// inspector.
        /// </summary>
        public EffectSetID GetID()
        {
            return new EffectSetID(this.GetPersistentId());
        }

        /// <summary>
        /// The returned id is not used; the call issues the copy's new persistent id at once.
        /// </summary>
        protected override void OnPrefabDuplicated()
        {
            var id = this.GetID();
            base.OnPrefabDuplicated();
        }
    }
}
