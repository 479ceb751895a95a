/*
 * Editor prototype for a trigger filter that admits only targets of chosen elements. The inspector
 * edits an E_Element flag mask. Serialization writes the set flags as a '|'-separated string of
 * enum names under "elements".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Debug.Skill.Values;
using BattleStage.Scripts.Domain.Models.Skill.TriggerFilters;
using BattleStage.Scripts.Domain.Models.Status;
using Program.Scripts.Extensions;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Expirator
{
    [Serializable]
    public class F_TargetElement : PrototypeSituationFilter
    {
        /// <summary>
        /// Edited as a bit mask, so several elements can be chosen at once.
        /// </summary>
        [Show]
        [Serialize]
        [Comment("許容する属性")]
        [EnumMask]
        [Customizable]
        private E_Element _elements;


        [Show]
        [Serialize]
        private readonly TypeDescription Description = new TypeDescription("対象が指定した属性の場合のみ");

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            var connector = $"{'|'}";
            // SplitFlags breaks the mask into its single set flags, and each flag is written by
            // its name. With flags named A and B set, the result is "A|B".
            var selectedElements = _elements.SplitFlags<E_Element>().Select(x => x.ToString()).JoinString(connector);

            return new Dictionary<string, object>
            {
                {"elements", selectedElements}
            };
        }

        [Hide]
        [DontSerialize]
        public override Type RuntimeType => typeof(TriggerFilter_TargetElement);
    }
}
