/*
 * An effect part holding one amount; its RuntimeType is Behaviour_UnitChargeTimeChange and it
 * exports that amount as its only parameter.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using Vexe.Runtime.Types;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    [Serializable]
    public class P_UnitChargeTimeChange : PrototypeSkillEffectPart
    {
        [Show, Serialize]
        private TypeDescription Description = new TypeDescription(
            "行動順変数変動操作");
        
        /// <summary>
        /// Defaults to 100, is marked Customizable, and is exported by this class under the key
        /// quantity.
        /// </summary>
        [Show, Serialize]
        [Comment("効果量（>0:延長、<0:短縮）")]
        [Customizable]
        float _quantity = 100;

        [Hide, DontSerialize]
        public override Type RuntimeType
        {
            get { return typeof(Behaviour_UnitChargeTimeChange); }
        }

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            return new Dictionary<string, object>
            {
                { "quantity", this._quantity }
            };
        }
    }
}
