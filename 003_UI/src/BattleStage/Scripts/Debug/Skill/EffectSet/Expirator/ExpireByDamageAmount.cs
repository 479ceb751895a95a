/*
 * Editor prototype for a state expiry that ends after a certain amount of damage is taken; it
 * serializes that amount under "amount" and links to StateExpirator_ByDamageAmount.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Expirator
{
    [Serializable]
    public class ExpireByDamageAmount : PrototypeStateExpirator
    {
        [Show]
        [Serialize]
        private TypeDescription Description = new TypeDescription("一定量ダメージを受けたら終了");

        /// <summary>
        /// No slider bounds this field, so any int, including zero or a negative number, can be
        /// entered; the default is 100.
        /// </summary>
        [Show]
        [Serialize]
        [Comment("ダメージ量")]
        [Customizable]
        private int _amount = 100;

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            
            return new Dictionary<string, object>()
            {
                {"amount", _amount}
            };

        }

        [Hide]
        [DontSerialize]
        public override Type RuntimeType => typeof(StateExpirator_ByDamageAmount);
    }
}
