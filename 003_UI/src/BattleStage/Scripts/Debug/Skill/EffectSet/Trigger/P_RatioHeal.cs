/*
 * Configures Behaviour_RatioHeal, which heals HP as a ratio of max HP; that ratio is its only
 * serialized value.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using Vexe.Runtime.Types;


namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    [Serializable]
    public class P_RatioHeal : PrototypeSkillEffectPart
    {
        /// <summary>
        /// 説明
        /// </summary>
        [Show]
        [Serialize]
        TypeDescription Description = new TypeDescription(
            "最大HPからの効果量割合でHP回復"
        );

        /// <summary>
        /// 効果量
        /// </summary>
        [Show]
        [Serialize]
        [Comment("効果量")]
        [fSlider(0, 1.0f)]
        [Customizable]
        float _ratio = 0.5f;

        /// <summary>
        /// Type of behaviour
        /// </summary>
        [Hide, DontSerialize]
        public override Type RuntimeType { get { return typeof(Behaviour_RatioHeal); } }

        /// <summary>Return serialize parameters.</summary>
        protected override Dictionary<string, object> GetSerializeParameters()
        {
            // The inspector slider keeps the ratio between 0 and 1, default 0.5; read against the
            // description, 0.5 means half of max HP. The value goes out unchanged under the key
            // ratio.
            return new Dictionary<string, object>()
            {
                {"ratio", _ratio}
            };
        }
    }
}
