/*
 * Configures Behaviour_Hate, which the description says changes the hate value given, and
 * serializes one quantity.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Status;
using Vexe.Runtime.Types;


namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    public class P_Hate : PrototypeSkillEffectPart
    {
        /// <summary>
        /// 説明
        /// </summary>
        [Show]
        [Serialize]
        TypeDescription Description = new TypeDescription(
            "与えるヘイト値を変動させる"
        );

        /// <summary>
        /// 効果量
        /// </summary>
        [Show]
        [Serialize]
        [Comment("効果量")]
        [Customizable]
        float _quantity = 0.1f;

        /// <summary>
        /// Type of behaviour
        /// </summary>
        [Hide, DontSerialize]
        public override Type RuntimeType { get { return typeof(Behaviour_Hate); } }

        /// <summary>Return serialize parameters.</summary>
        protected override Dictionary<string, object> GetSerializeParameters()
        {
            // Only quantity is written, defaulting to 0.1; no sign or range is checked here, so
            // whatever the inspector holds goes out unchanged.
            return new Dictionary<string, object>()
            {
                {"quantity", _quantity}
            };
        }
    }
}
