/*
 * Selects Behaviour_Revive, a revive that lifts incapacitation; apart from its description, the
 * part has no settings.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    [Serializable]
    public class P_Revive : PrototypeSkillEffectPart
    {
        /// <summary>
        /// 説明
        /// </summary>
        [Show]
        [Serialize]
        TypeDescription Description = new TypeDescription(
            "戦闘不能を解除する蘇生付与");

        /// <summary>
        /// Type of behaviour
        /// </summary>
        [Hide, DontSerialize]
        public override Type RuntimeType { get { return typeof(Behaviour_Revive); } }

        /// <summary>Return serialize parameters.</summary>
        protected override Dictionary<string, object> GetSerializeParameters()
        {
            // With nothing to configure, the serialized parameters are an empty dictionary.
            return new Dictionary<string, object>(){};
        }
    }
}
