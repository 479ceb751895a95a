/*
 * Prototype for a target filter that selects units carrying a status effect whose tag matches any
 * entry in a list of category tags. The tags are edited as a popup-per-item list with per-item
 * removal. GetSerializeParameters joins them with '|' under "categories" for
 * TargetFilter_HasSkillCategoryTag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Debug;
using BattleStage.Scripts.Debug.Skill;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Domain.Models.Selector;
using UnityEngine;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace Script.Debug.Skills.Prototypes
{
    /// <summary>
    /// ステータス効果タグでフィルタリングするフィルタのプロトタイプ
    /// </summary>
    public class TF_HasSkillCategoryTag : PrototypeTargetFilter
    {
        [Show]
        [Serialize] private readonly TypeDescription Description = new TypeDescription("タグのどれかに一致するステータス効果が付与されたユニットを選択");

        [Show]
        [Serialize]
        [Comment("フィルタリングするカテゴリ")]
        [PerItem]
        [Popup("PickTags")]
        [Display(Seq.PerItemRemove)]
        private List<string> _categories = new List<string>();


        private string[] PickTags()
        {
            return new string[0];
        }

        [Hide]
        [DontSerialize]
        public override Type RuntimeType
        {
            get { return typeof(TargetFilter_HasSkillCategoryTag); }
        }

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            var delimiter = new string('|', 1);
            // Strings pass through unchanged in list order, so ["a", "b"] becomes "a|b".
            var serializedCategories = _categories.Select(x => x).JoinString(delimiter);
            return new Dictionary<string, object>
            {
                { "categories", serializedCategories }
            };
        }
    }
}
