/*
 * Configures Behaviour_MaxHPRateBuffDebuff, which buffs or debuffs max HP by a rate; that rate is
 * its only serialized value.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using Vexe.Runtime.Types;


namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    [Serializable]
    public class P_MaxHPRateBuffDebuff : PrototypeSkillEffectPart
    {
        /// <summary>
        /// 説明
        /// </summary>
        [Show]
        [Serialize]
        TypeDescription Description = new TypeDescription(
            "最大HPに指定割合バフ／デバフをかける"
        );

        /// <summary>
        /// 効果量
        /// </summary>
        [Show]
        [Serialize]
        [fSlider(-1f, 1f)]
        [Comment("加算 (_rate > 0) / 減少 (_rate < 0)")]
        [Customizable]
        float _rate = -0.1f;

        /// <summary>
        /// Type of behaviour
        /// </summary>
        [Hide, DontSerialize]
        public override Type RuntimeType { get { return typeof(Behaviour_MaxHPRateBuffDebuff); } }

        /// <summary>Return serialize parameters.</summary>
        protected override Dictionary<string, object> GetSerializeParameters()
        {
            // The inspector slider keeps the rate between -1 and 1. Per the editor hint, a
            // positive rate raises max HP and a negative one lowers it, so the default -0.1 is on
            // the reducing side. The value goes out unchanged.
            return new Dictionary<string, object>()
            {
                {"rate", _rate}
            };
        }
    }
}
