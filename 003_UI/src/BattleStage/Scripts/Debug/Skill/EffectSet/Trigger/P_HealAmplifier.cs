/*
 * Configures Behaviour_HealAmplifier, which adjusts heal amounts by a ratio, and serializes that
 * ratio under the key ratio.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using Vexe.Runtime.Types;
using UnityEngine;


namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    [Serializable]
    public class P_HealAmplifier : PrototypeSkillEffectPart
    {

        /// <summary>
        /// 説明
        /// </summary>
        [Show]
        [Serialize]
        TypeDescription Description = new TypeDescription(
            "回復量に指定倍率の増減補正を行う"
        );

        /// <summary>
        /// 効果量
        /// </summary>
        [Show]
        [Serialize]
        [fSlider(-1,1)]
        [Customizable]
        [Comment("比率（バフ + > 0 > - デバフ")]
        float _ratio = 0.5f;

        /// <summary>
        /// Type of behaviour
        /// </summary>
        [Hide, DontSerialize]
        public override Type RuntimeType { get { return typeof(Behaviour_HealAmplifier); } }

        /// <summary>Return serialize parameters.</summary>
        protected override Dictionary<string, object> GetSerializeParameters()
        {
            // The fSlider limits inspector input to -1 through 1; per the editor hint, positive
            // values buff and negative values debuff, so the default 0.5 is on the buff side. The
            // value is sent unchanged.
            return new Dictionary<string, object>()
            {
                {"ratio", _ratio}
            };
        }
    }
}
