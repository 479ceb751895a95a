/*
 * Selects Behaviour_InstantDeath to apply instant death; apart from its description text, the part
 * has no settings.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    [Serializable]
    public class P_InstantDeath : PrototypeSkillEffectPart
    {
        /// <summary>
        /// 説明
        /// </summary>
        [Show]
        [Serialize]
        TypeDescription Description = new TypeDescription(
            "即死効果を適用する");

        /// <summary>
        /// Type of behaviour
        /// </summary>
        [Hide, DontSerialize]
        public override Type RuntimeType { get { return typeof(Behaviour_InstantDeath); } }

        /// <summary>Return serialize parameters.</summary>
        protected override Dictionary<string, object> GetSerializeParameters()
        {
            // Returns an empty dictionary because the part has nothing to configure.
            return new Dictionary<string, object>(){};
        }
    }
}
