/*
 * Editor prototype for a trigger filter that succeeds by chance; it serializes its rate under
 * "probability" and links to TriggerFilter_SuccessRate.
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
    public class F_SuccessRate : PrototypeSituationFilter
    {
        [Show]
        [Serialize]
        private TypeDescription Description = new TypeDescription("確率で成功");

        /// <summary>
        /// Success rate as a fraction from 0 to 1, defaulting to 1, the top of the slider range.
        /// </summary>
        [Show]
        [Serialize]
        [Comment("成功率")]
        [fSlider(0, 1)]
        [Customizable]
        private float _probability = 1;

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            return new Dictionary<string, object>
            {
                {"probability", _probability}
            };
        }

        [Hide]
        [DontSerialize]
        public override Type RuntimeType => typeof(TriggerFilter_SuccessRate);
    }
}
