/*
 * Configures damage reflection, run as Behaviour_DamageReflect; the description calls it reflected
 * damage equal to damage taken times the amount, and only that amount is serialized.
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
    public class P_DamageReflect : PrototypeSkillEffectPart
    {
        /// <summary>
        /// 説明
        /// </summary>
        [Show]
        [Serialize]
        TypeDescription Description = new TypeDescription(
            "受けたダメージ✕効果量のダメージ反射"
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
        public override Type RuntimeType { get { return typeof(Behaviour_DamageReflect); } }

        /// <summary>Return serialize parameters.</summary>
        protected override Dictionary<string, object> GetSerializeParameters()
        {
            // quantity goes out unchanged as a float, default 100, with no range limit applied in
            // this class.
            return new Dictionary<string, object>()
            {
                {"quantity", _quantity}
            };
        }
    }
}
