/*
 * Prototype for a target filter that keeps only characters of the allowed elements. The element
 * flag mask is flattened into a '|'-joined string of enum names under "elements" for
 * TargetFilter_Element.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug;
using BattleStage.Scripts.Debug.Skill.Values;
using BattleStage.Scripts.Domain.Models.Selector;
using Program.Scripts.Extensions;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;
using System.Linq;

namespace Script.Debug.Skills.Prototypes
{
    /// <summary>
    /// 属性でフィルタリングする
    /// </summary>
    public class TF_Element : PrototypeTargetFilter
    {

        [Show]
        [Serialize] private readonly TypeDescription Description = new TypeDescription("指定した属性のキャラクターのみ選択");

        [Show]
        [Serialize]
        [Comment("許容する属性")]
        [EnumMask]
        private E_Element _elements;

        [Hide]
        [DontSerialize]
        public override Type RuntimeType
        {
            get { return typeof(TargetFilter_Element); }
        }

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            var delimiter = new string('|', 1);
            // Each element from SplitFlags becomes its enum name, and the names are joined with
            // '|'; two flags named A and B give "A|B".
            var serializedCategories = _elements.SplitFlags().Select(x => x.ToString()).JoinString(delimiter);
            return new Dictionary<string, object>
            {
                { "elements", serializedCategories }
            };
        }
    }
}
