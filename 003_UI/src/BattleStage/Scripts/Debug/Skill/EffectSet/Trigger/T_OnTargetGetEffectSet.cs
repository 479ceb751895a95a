/*
 * Prototype for a trigger that fires when a target is given an effect set carrying one of the
 * listed category tags. The tags are edited as a list of popup-picked strings, one popup per item
 * with per-item removal. GetSerializeParameters joins them with '|' under "categories", which
 * Factory_OnTargetGetEffectSetHandler is paired with through RuntimeType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Debug.Skill.Values;
using BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    /// <summary>
    /// 指定したターゲットがステータス効果を付与されたときのトリガータイプのプロトタイプ
    /// </summary>
    [Serializable]
    public class T_OnTargetGetEffectSet : PrototypeEffectTrigger
    {
        [Show]
        [Serialize] private TypeDescription Description = new TypeDescription("対象が指定効果セットを付与された時のトリガー");

         [Show]
         [Serialize]
         [Comment("対象カテゴリタグ")]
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
            get { return typeof(Factory_OnTargetGetEffectSetHandler); }
        }

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            var delimiter = new string('|', 1);
            // The strings pass through unchanged and keep list order; ["a", "b"] becomes "a|b".
            var serializedCategories = _categories.Select(x => x).JoinString(delimiter);
            return new Dictionary<string, object>
            {
                { "categories", serializedCategories }
            };
        }
    }
}
