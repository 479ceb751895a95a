/*
 * Configures Behaviour_PersistentDamage, damage over time by the persistent-damage formula, and
 * serializes the quantity and the damage element.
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
    public class P_PersistentDamage : PrototypeSkillEffectPart
    {
        /// <summary>
        /// 説明
        /// </summary>
        [Show]
        [Serialize]
        TypeDescription Description = new TypeDescription(
            "継続ダメージ計算式によるダメージ付与"
        );

        /// <summary>
        /// 効果量
        /// </summary>
        [Show]
        [Serialize]
        [Comment("効果量")]
        [Customizable]
        float _quantity = 10;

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
        public override Type RuntimeType { get { return typeof(Behaviour_PersistentDamage); } }

        /// <summary>Return serialize parameters.</summary>
        protected override Dictionary<string, object> GetSerializeParameters()
        {
            // The element is cast to int, so the stored value is the enum's number, not its name;
            // renumbering or reordering E_DamageElement members changes what existing data means.
            // quantity defaults to 10 and goes out unchanged.
            return new Dictionary<string, object>()
            {
                {"quantity", _quantity},
                {"element", (int)_element}
            };
        }
    }
}
