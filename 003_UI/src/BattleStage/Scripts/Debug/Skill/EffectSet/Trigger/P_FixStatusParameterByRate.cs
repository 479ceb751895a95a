/*
 * Configures Behaviour_FixStatusParameterByRate, which the description says sets a chosen
 * parameter to a multiple of its base value. Only two settings are serialized: the rate and the
 * target parameter.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Status;
using Vexe.Runtime.Types;


namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    public class P_FixStatusParameterByRate : PrototypeSkillEffectPart
    {
        /// <summary>
        /// 説明
        /// </summary>
        [Show]
        [Serialize]
        TypeDescription Description = new TypeDescription(
            "指定パラメーターを基本値の指定倍にする"
        );

        /// <summary>
        /// パラメータ上昇割合
        /// </summary>
        [Show]
        [Serialize]
        [Comment("比率 ( 有効 > 0 無効 )")]
        [Customizable]
        float _rate = 0;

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
        public override Type RuntimeType { get { return typeof(Behaviour_FixStatusParameterByRate); } }

        /// <summary>Return serialize parameters.</summary>
        protected override Dictionary<string, object> GetSerializeParameters()
        {
            // The parameter enum is written as its name via ToString, so renaming an enum member
            // changes the stored text; the rate passes unchanged, and the editor hint treats
            // values above 0 as active and 0 as inactive (default 0).
            return new Dictionary<string, object>()
            {
                {"rate", _rate},
                {"parameter", _targetParameter.ToString()}
            };
        }
    }
}
