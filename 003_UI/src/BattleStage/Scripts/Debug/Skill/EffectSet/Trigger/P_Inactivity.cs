/*
 * Selects Behaviour_Inactivity, which applies an inability to act; apart from its description, the
 * part carries no settings.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    [Serializable]
    public class P_Inactivity : PrototypeSkillEffectPart
    {
        /// <summary>
        /// 説明
        /// </summary>
        [Show]
        [Serialize]
        TypeDescription Description = new TypeDescription(
            "行動不能の適用");

        /// <summary>
        /// Type of behaviour
        /// </summary>
        [Hide, DontSerialize]
        public override Type RuntimeType { get { return typeof(Behaviour_Inactivity); } }

        /// <summary>Return serialize parameters.</summary>
        protected override Dictionary<string, object> GetSerializeParameters()
        {
            // No settings exist, so the serialized parameter set is an empty dictionary.
            return new Dictionary<string, object>(){};
        }
    }
}
