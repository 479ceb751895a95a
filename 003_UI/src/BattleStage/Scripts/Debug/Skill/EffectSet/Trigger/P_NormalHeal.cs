/*
 * Configures Behaviour_NormalHeal, an HP heal using the standard heal formula, and serializes the
 * heal quantity.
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
    public class P_NormalHeal : PrototypeSkillEffectPart
    {
        /// <summary>
        /// 説明
        /// </summary>
        [Show]
        [Serialize]
        TypeDescription Description = new TypeDescription(
            "標準HP回復計算式によるHP回復付与"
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
        public override Type RuntimeType { get { return typeof(Behaviour_NormalHeal); } }

        /// <summary>Return serialize parameters.</summary>
        protected override Dictionary<string, object> GetSerializeParameters()
        {
            // quantity is the only entry, defaulting to 100; it is written as a float without
            // clamping, so zero or negative values also pass through.
            return new Dictionary<string, object>()
            {
                {"quantity", _quantity}
            };
        }
    }
}
