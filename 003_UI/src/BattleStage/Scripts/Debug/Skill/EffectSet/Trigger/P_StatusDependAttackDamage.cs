/*
 * Configures Behaviour_StatusDependAttackDamage, attack damage that depends on a status value. It
 * takes an amount, the status parameter to read and a damage element, and serializes all three
 * together.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Debug.Skill.Values;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using Vexe.Runtime.Types;


namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    [Serializable]
    public class P_StatusDependAttackDamage : PrototypeSkillEffectPart
    {
        /// <summary>
        /// 説明
        /// </summary>
        [Show]
        [Serialize]
        TypeDescription Description = new TypeDescription(
            "ステータス依存攻撃ダメージ"
        );

        /// <summary>
        /// 効果量
        /// </summary>
        [Show]
        [Serialize]
        [Comment("効果量")]
        [Customizable, fSlider(0, 1000)]
        float _quantity = 1;

        /// <summary>
        /// 参照するステータスパラメータ
        /// </summary>
        [Show]
        [Serialize]
        [Comment("対象ステータスパラメータ")]
        UnitStatusParameterType _statusParameter;

        /// <summary>
        /// 属性
        /// </summary>
        [Show]
        [Serialize]
        [Comment("属性")]
        [Customizable]
        E_DamageElement _element;

        /// <summary>
        /// Type of behaviour
        /// </summary>
        [Hide, DontSerialize]
        public override Type RuntimeType { get { return typeof(Behaviour_StatusDependAttackDamage); } }

        /// <summary>Return serialize parameters.</summary>
        protected override Dictionary<string, object> GetSerializeParameters()
        {
            // The two enums are stored differently: the status parameter as its name via ToString
            // and the element as its int value. Renaming UnitStatusParameterType members or
            // renumbering E_DamageElement members therefore changes stored data. The quantity
            // slider spans 0 to 1000, default 1.
            return new Dictionary<string, object>()
            {
                {"quantity", _quantity},
                {"status",_statusParameter.ToString()},
                {"element", (int)_element}
            };
        }
    }
}
