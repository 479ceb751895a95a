/*
 * Editor prototype for a state expiry that may end with a set chance whenever damage is taken; it
 * serializes the chance under "probability" and links to StateExpirator_ByDamageProbability.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using UnityEngine;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Expirator
{
    [Serializable]
    public class ExpireByDamageProbability : PrototypeStateExpirator
    {
        /// <summary>
        /// Chance as a fraction from 0 to 1, so 0.25 is a one-in-four chance; with no initializer,
        /// the field starts at 0.
        /// </summary>
        [Show]
        [Serialize]
        [Comment("確率")]
        [fSlider(0, 1)]
        [Customizable]
        private float _probability;

        [Show]
        [Serialize]
        private TypeDescription Description = new TypeDescription("被ダメージ時一定確率で終了");

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            
            return new Dictionary<string, object>()
            {
                {"probability", _probability}
            };
        }

        [Hide]
        [DontSerialize]
        public override Type RuntimeType => typeof(StateExpirator_ByDamageProbability);
    }
}
