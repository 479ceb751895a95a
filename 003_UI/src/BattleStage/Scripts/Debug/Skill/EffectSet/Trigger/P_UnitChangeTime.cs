/*
 * An effect part with no settings of its own whose RuntimeType is Behaviour_UnitChangetime.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using Vexe.Runtime.Types;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    public class P_UnitChangeTime : PrototypeSkillEffectPart
    {
        [Show, Serialize]
        private TypeDescription Description = 
            new TypeDescription("行動順変数増減停止");

        [Hide, DontSerialize]
        public override Type RuntimeType
        {
            get { return typeof(Behaviour_UnitChangetime); }
        }

        /// <summary>
        /// Returns an empty dictionary, so no parameters are exported for this part.
        /// </summary>
        protected override Dictionary<string, object> GetSerializeParameters()
        {
            return new Dictionary<string, object>();
        }
    }
}
