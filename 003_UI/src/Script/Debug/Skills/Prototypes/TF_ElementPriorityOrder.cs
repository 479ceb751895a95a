/*
 * Prototype for a target filter that picks characters of the preferred elements first, up to a
 * count. The element mask becomes a '|'-joined name string under "priorities" and the count is
 * passed as an int under "count", both for TargetFilter_ElementPriorityOrder.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Debug.Skill.Values;
using BattleStage.Scripts.Domain.Models.Selector;
using Program.Scripts.Extensions;
using UnityEngine;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;
using System.Linq;

namespace Script.Debug.Skills.Prototypes
{
    /// <summary>
    /// 指定した属性を優先して選択する
    /// </summary>
    public class TF_ElementPriorityOrder : PrototypeTargetFilter
    {
        [Show]
        [Serialize] private readonly TypeDescription Description = new TypeDescription("指定属性のキャラを優先選択");

        [Show]
        [Serialize]
        [Comment("優先する属性")]
        [EnumMask]
        [Customizable]
        private E_Element _priorities;

        [Show]
        [Serialize]
        [Comment("最大抽選人数、この数以下にする")]
        [Range(1, 6)]
        [iSlider(1, 6)]
        [Customizable]
        private int _count = 1;

        [Hide]
        [DontSerialize]
        public override Type RuntimeType
        {
            get { return typeof(TargetFilter_ElementPriorityOrder); }
        }

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            var delimiter = new string('|', 1);
            // Order follows SplitFlags, and each entry is the enum name from ToString, joined with
            // '|'; for example A and B give "A|B".
            var serializedCategories = _priorities.SplitFlags().Select(x => x.ToString()).JoinString(delimiter);
            return new Dictionary<string, object>
            {
                { "priorities", serializedCategories },
                { "count", _count },
            };
        }
    }
}
