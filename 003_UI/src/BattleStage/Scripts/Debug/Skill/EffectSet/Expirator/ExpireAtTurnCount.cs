/*
 * Editor prototype for a state expiry that ends after a set number of turns; it serializes the
 * limit under "turns" and links to StateExpirator_AtTurnCount through RuntimeType.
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
    public class ExpireAtTurnCount : PrototypeStateExpirator
    {
        [Show]
        [Serialize]
        private TypeDescription Description = new TypeDescription("継続ターン数が指定値に達したら終了");

        /// <summary>
        /// Turn limit; the slider keeps edits between 1 and 999, and the default is 1.
        /// </summary>
        [Show]
        [Serialize]
        [Comment("継続ターン数")]
        [iSlider(1, 999)]
        [Customizable]
        private int _turns = 1;

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            
            return new Dictionary<string, object>()
            {
                {"turns", _turns}
            };

        }

        [Hide]
        [DontSerialize]
        public override Type RuntimeType => typeof(StateExpirator_AtTurnCount);
    }
}
