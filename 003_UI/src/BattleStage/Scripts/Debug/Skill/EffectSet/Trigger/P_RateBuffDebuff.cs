/*
 * Configures Behaviour_RateBuffDebuff, a buff or debuff given as a ratio of the original status
 * value, and serializes the rate and the target parameter.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Status;
using Vexe.Runtime.Types;


namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    [Serializable]
    public class P_RateBuffDebuff : PrototypeSkillEffectPart
    {
        /// <summary>
        /// 説明
        /// </summary>
        [Show]
        [Serialize]
        TypeDescription Description = new TypeDescription(
            "元のステータス値に対する比率指定でバフ・デバフ"
        );

        /// <summary>
        /// 効果量
        /// </summary>
        [Show]
        [Serialize]
        [Comment("比率（バフ + > 0 > - デバフ）")]
        [Customizable]
        float _rate = -0.1f;

        /// <summary>
        /// 対象となるステータスパラメータ種別
        /// </summary>
        [Show]
        [Serialize]
        [Comment("対象ステータスパラメータ")]
        UnitStatusParameterType _targetParameter;

        /// <summary>
        /// Type of behaviour
        /// </summary>
        [Hide, DontSerialize]
        public override Type RuntimeType { get { return typeof(Behaviour_RateBuffDebuff); } }

        /// <summary>Return serialize parameters.</summary>
        protected override Dictionary<string, object> GetSerializeParameters()
        {
            // Per the editor hint, the sign of the rate picks the direction, so the default -0.1
            // is a debuff. The parameter is written as its enum name via ToString, so renaming an
            // enum member changes the stored text.
            return new Dictionary<string, object>()
            {
                {"rate", _rate},
                {"parameter", _targetParameter.ToString()}
            };
        }
    }
}
