/*
 * Editor prototype for a skill effect part that scales accuracy by a factor; it serializes the
 * factor under "rate" and links to Behaviour_AccuracyMultiplier.
 */
using System;
using System.Collections.Generic;
using Vexe.Runtime.Types;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using UnityEngine;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    [Serializable]
    public class P_AccuracyMultiplier : PrototypeSkillEffectPart
    {
        [Show]
        [Serialize]
        private TypeDescription Description = new TypeDescription("対象のスキル使用時、命中率を乗数補正する");

        /// <summary>
        /// Factor from 0 to 3. Per the inspector note, values above 1.0 raise accuracy and values
        /// below lower it, so the default of 0.5 lowers it.
        /// </summary>
        [Show]
        [Serialize]
        [fSlider(0, 3)]
        [Comment("増加 (_rate > 1.0) / 減少 (_rate < 1.0)")]
        [Customizable]
        private float _rate = 0.5F;

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            
            return new Dictionary<string, object>()
            {
                {"rate", _rate}
            };

        }

        [Hide]
        [DontSerialize]
        public override Type RuntimeType => typeof(Behaviour_AccuracyMultiplier);
    }
}
