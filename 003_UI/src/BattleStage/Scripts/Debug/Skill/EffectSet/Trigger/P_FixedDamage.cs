/*
 * Configures fixed damage for Behaviour_FixedDamage; its one setting, a float quantity defaulting
 * to 100, is the only serialized parameter.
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
    public class P_FixedDamage : PrototypeSkillEffectPart
    {
        /// <summary>
        /// 説明
        /// </summary>
        [Show]
        [Serialize]
        TypeDescription Description = new TypeDescription(
            "固定ダメージ"
        );

        /// <summary>
        /// 効果量
        /// </summary>
        [Show]
        [Serialize]
        [Comment("効果量")]
        [Customizable]
        float _quantity = 100;

        /// <summary>
        /// Type of behaviour
        /// </summary>
        [Hide, DontSerialize]
        public override Type RuntimeType { get { return typeof(Behaviour_FixedDamage); } }

        /// <summary>Return serialize parameters.</summary>
        protected override Dictionary<string, object> GetSerializeParameters()
        {
            // quantity is the only entry, and it is not clamped, so a zero or negative amount is
            // written as it is.
            return new Dictionary<string, object>()
            {
                {"quantity", _quantity}
            };
        }
    }
}
