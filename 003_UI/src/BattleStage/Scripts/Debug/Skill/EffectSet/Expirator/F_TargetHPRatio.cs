/*
 * Editor prototype for a trigger filter that compares the target's remaining HP ratio with a
 * threshold, using one of four comparison words; it serializes both values under "ratio" and
 * "condition".
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Domain.Models.Skill.TriggerFilters;
using BattleStage.Scripts.Domain.Models.Status;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Expirator
{
    [Serializable]
    public class F_TargetHPRatio : PrototypeSituationFilter
    {

        /// <summary>
        /// Threshold as a fraction from 0 to 1, so 0.5 stands for half of the remaining-HP scale.
        /// </summary>
        [Show]
        [Serialize]
        [fSlider(0,1)]
        [Comment("残HP率")]
        [Customizable]
        private float _ratio;

        /// <summary>
        /// Holds one of the four popup texts verbatim, and it is passed to the dictionary without
        /// any check.
        /// </summary>
        [Show]
        [Serialize]
        [Popup("以上", "以下", "未満", "より多い")]
        [Comment("比較する条件")]
        private string _condition;

        [Show]
        [Serialize]
        private readonly TypeDescription Description = new TypeDescription("対象の残HP率が指定条件に合う場合");

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            return new Dictionary<string, object>
            {
                {"ratio", _ratio }, {"condition", _condition}
            };
        }

        [Hide]
        [DontSerialize]
        public override Type RuntimeType => typeof(TriggerFilter_TargetHPRatio);
    }
}
