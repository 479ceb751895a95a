/*
 * Editor prototype for an effect part that avoids incapacitation when HP falls to 0 or below; it
 * serializes the HP to leave the unit at under the key "HP".
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using UnityEngine;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    [Serializable]
    public class P_AvoidDeath : PrototypeSkillEffectPart
    {
        [Show]
        [Serialize]
        private TypeDescription Description = new TypeDescription("HP=0以下になった時、戦闘不能を回避する");

        /// <summary>
        /// The slider allows only 0 or 1, and the inspector note states that 0 is permitted; the
        /// default is 1.
        /// </summary>
        [Show]
        [Serialize]
        [Comment("戦闘不能回避後のHP、0も可")]
        [iSlider(0, 1)]
        [Customizable]
        private int _hp = 1;

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            
            return new Dictionary<string, object>()
            {
                {"HP", _hp}
            };

        }

        [Hide]
        [DontSerialize]
        public override Type RuntimeType => typeof(Behaviour_AvoidDeath);
    }
}
