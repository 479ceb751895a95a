/*
 * Inspector-edited prototype of an auto skill that exports itself as JSON. Its fields are grouped
 * into the Primitive, Perform, Customize and Command inspector categories. ToJson writes the plain
 * fields through JsonUtility with placeholder strings and checks that a target selector is set. It
 * then replaces the placeholders with JSON produced by the SkillCustomizerTree for the target
 * selector and the effect sets. The ExportJson command runs ToJson with ParseUtil.StrictCheck on
 * and keeps either the JSON or the exception text for JsonResult to display. PrototypeActiveSkill
 * overrides ToJson to add its own fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Debug.Skill.EffectSet;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.JsonParser;
using Script.Debug.Skills.Prototypes;
using UI.Scripts.Sound;
using UnityEngine;
using Vexe.Runtime.Types;
using Object = UnityEngine.Object;

namespace BattleStage.Scripts.Debug.Skill
{
    [DefineCategory("Primitive", 0)]
    [DefineCategory("Perform",   1)]
    [DefineCategory("Customize", 2)]
    [DefineCategory("Command",   3, AlwaysHideHeader = false)]
    public class PrototypeAutoSkill : VFWHackBehaviour
    {
        private const string TargetSelectorPlaceholder = "%%%TargetSelector%%%";
        private const string EffectSetPlaceholder      = "%%%EffectSet%%%";

        [Show]
        [Serialize]
        [Category("Primitive")]
        protected string _skillId = "<仮>";

        [Show]
        [Serialize]
        [Category("Primitive")]
        protected string _name = "<名前を入れてください>";

        [Show]
        [Serialize]
        [Paragraph]
        [Category("Primitive")]
        protected string _explanation = "<説明文を入れてください>";

        [Show]
        [Serialize]
        [Category("Primitive")]
        protected Element _element = Element.NORMAL;

        [Show]
        [Serialize]
        [Category("Primitive")]
        protected string _resourceID = "<アイコン画像IDを指定>";

        [Show]
        [Serialize]
        [Category("Perform")]
        [Comment("ターゲット選択条件(pfefab)")]
        [Inline]
        public PrototypeTargetSelector TargetSelector;

        /// <summary>
        /// Prefab GameObjects; only those carrying a PrototypeEffectSet are exported, as
        /// GetEffectSets filters them.
        /// </summary>
        [Show]
        [Serialize]
        [Display(Seq.LineNumbers | Seq.Filter | Seq.GuiBox | Seq.UniqueItems)]
        [Category("Perform")]
        [Comment("効果セット(prefab)")]
        protected GameObject[] _effectSets;

        [Show]
        [Serialize]
        [Category("Customize")]
        protected SkillCustomizerTree CustomizeFields = new SkillCustomizerTree();
            
        [Show]
        [Category("Customize")]
        private void UpdateTree()
        {
            // Inspector button that rebuilds the customizer tree from this skill's current setup.
            CustomizeFields.UpdateTree(this);
        }

        public IEnumerable<PrototypeEffectSet> GetEffectSets()
        {
            // Skips empty slots and prefabs without a PrototypeEffectSet; the result is lazy and
            // is evaluated again on each enumeration.
            return _effectSets
                .Where(x => x != null)
                .Select(x => x.GetComponent<PrototypeEffectSet>())
                .Where(x => x != null);
        }

        public virtual string ToJson()
        {
            const bool prettyPrint = true;

            var data = new JsonData
            {
                type = "auto",
                name = _name,
                explanation = _explanation,
                element = _element,
                resourceID = _resourceID,
                targetSelector = TargetSelectorPlaceholder,
                effectSet = EffectSetPlaceholder,
            };
            var json = JsonUtility.ToJson(data, prettyPrint);

            // Runs after the plain fields are serialized but before the selector is used, so a
            // missing selector stops the export with an ArgumentException.
            VerifyTargetSelector();

            {
                var targetJson = CustomizeFields.JsonStringify(TargetSelector, prettyPrint);
                // The selector's JSON text replaces the quoted placeholder directly, with no array
                // brackets.
                json = JsonableBase.ReplaceJson(json, TargetSelectorPlaceholder, targetJson);
            }

            {
                var effectJson = CustomizeFields.JsonStringify(GetEffectSets(), prettyPrint);
                json = JsonableBase.ReplaceJson(json, EffectSetPlaceholder, effectJson, prettyPrint);
            }

            return json;
        }

        protected void VerifyTargetSelector()
        {
            if (TargetSelector == null)
            {
                throw new ArgumentException(string.Format("TagetSelectorが未設定です。 スキル名={0}", _name));
            }
        }

        /// <summary>
        /// Not serialized, so the last export result is lost when the object is reloaded.
        /// </summary>
        [Hide]
        [DontSerialize]
        string _jsonResult;

        [Show]
        [Category("Command")]
        public void ExportJson()
        {
            // Strict checking is on only for this export; every exception is caught below, so the
            // reset to false is always reached.
            ParseUtil.StrictCheck = true;
            try
            {
                _jsonResult = ToJson();
            }
            catch (Exception ex)
            {
                // The full exception text becomes the visible result, such as the missing target
                // selector message.
                _jsonResult = ex.ToString();
            }
            ParseUtil.StrictCheck = false;
        }

        [Show]
        [Category("Command")]
        [Paragraph]
        [DontSerialize]
        public string JsonResult
        {
            get
            {
                if (!string.IsNullOrEmpty(_jsonResult))
                {
                    return _jsonResult;
                }
                return "<Export Json ボタンを押してください>";
            }
        }

        [Serializable]
        class JsonData
        {
            public string type;
            public string name;
            public string explanation;
            public Element element;
            public string resourceID;
            public string targetSelector;
            public string effectSet;
        }
    }
}
