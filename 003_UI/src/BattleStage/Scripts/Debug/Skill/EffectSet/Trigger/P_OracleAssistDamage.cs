/*
 * Selects Behaviour_OracleAssistDamage, which deals damage by the oracle assist formula. Unlike
 * most parts here, it declares no tunable fields and does not override GetSerializeParameters, so
 * whatever the base class supplies is used.
 */
using System;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using Vexe.Runtime.Types;


namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    [Serializable]
    public class P_OracleAssistDamage : PrototypeSkillEffectPart
    {
        /// <summary>
        /// 説明
        /// </summary>
        [Show]
        [Serialize]
        TypeDescription Description = new TypeDescription(
            "オラクルアシストダメージ計算式によるダメージ付与"
        );

        /// <summary>
        /// Type of behaviour
        /// </summary>
        [Hide, DontSerialize]
        public override Type RuntimeType { get { return typeof(Behaviour_OracleAssistDamage); } }
    }
}
