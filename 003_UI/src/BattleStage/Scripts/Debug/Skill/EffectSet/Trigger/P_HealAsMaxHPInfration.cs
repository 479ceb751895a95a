/*
 * Selects Behaviour_HealAsMaxHPInfration, which the description says heals HP equal to the amount
 * max HP is currently raised; the part has no tunable values.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    [Serializable]
    public class P_HealAsMaxHPInfration : PrototypeSkillEffectPart
    {
        /// <summary>
        /// 説明
        /// </summary>
        [Show]
        [Serialize]
        TypeDescription Description = new TypeDescription(
            "現在増加している最大HPと同じ量のHPを回復する"
        );

        /// <summary>
        /// Type of behaviour
        /// </summary>
        [Hide, DontSerialize]
        public override Type RuntimeType { get { return typeof(Behaviour_HealAsMaxHPInfration); } }

        /// <summary>Return serialize parameters.</summary>
        protected override Dictionary<string, object> GetSerializeParameters()
        {
            // An empty dictionary is returned, since nothing in this part needs to be configured.
            return new Dictionary<string, object>()
            {
            };
        }
    }
}
