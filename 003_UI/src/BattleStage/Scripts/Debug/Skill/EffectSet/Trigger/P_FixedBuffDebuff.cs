/*
 * Configures Behaviour_FixedBuffDebuff, a buff or debuff by a fixed amount on one status
 * parameter, and serializes the amount and the parameter name.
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
    public class P_FixedBuffDebuff : PrototypeSkillEffectPart
    {
        /// <summary>
        /// 説明
        /// </summary>
        [Show]
        [Serialize]
        TypeDescription Description = new TypeDescription(
            "固定値を指定してバフ・デバフ"
        );

        /// <summary>
        /// 効果量
        /// </summary>
        [Show]
        [Serialize]
        [Comment("効果量（バフ + > 0 > - デバフ）")]
        [Customizable]
        float _quantity = -0.1f;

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
        public override Type RuntimeType { get { return typeof(Behaviour_FixedBuffDebuff); } }

        /// <summary>Return serialize parameters.</summary>
        protected override Dictionary<string, object> GetSerializeParameters()
        {
            // Per the editor hint, the sign of quantity sets the direction: the default -0.1 is a
            // debuff and a positive value is a buff. The parameter goes out as its enum name via
            // ToString, so renaming a member changes the stored text.
            return new Dictionary<string, object>()
            {
                {"quantity", _quantity},
                {"parameter", _targetParameter.ToString()}
            };
        }
    }
}
