/*
 * Editor prototype for a damage effect part that uses the standard damage formula; it gathers an
 * element, a quantity and a hit count and serializes them for Behaviour_AttackDamage.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Debug.Skill.Values;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using UnityEngine;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    [Serializable]
    public class P_AttackDamage : PrototypeSkillEffectPart
    {
        [Show]
        [Serialize]
        [Comment("属性")]
        [Customizable]
        private E_DamageElement _element;

        [Show]
        [Serialize]
        private TypeDescription Description = new TypeDescription("標準ダメージ計算式によるダメージ付与");

        [Show]
        [Serialize]
        [Comment("効果量")]
        [Customizable]
        private float _quantity = 100;

        /// <summary>
        /// Per the inspector note, several hits are still treated as one attack.
        /// </summary>
        [Show]
        [Serialize]
        [Comment("ヒット数：実際には一回の攻撃として扱われます")]
        [Customizable]
        private int _hitCount = 1;

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            // The element is written as its underlying int, so renumbering or reordering
            // E_DamageElement members changes what saved values refer to.
            return new Dictionary<string, object>
            {
                {"quantity", _quantity}, {"hitCount", _hitCount}, {"element", (int)_element}
            };
        }

        [Hide]
        [DontSerialize]
        public override Type RuntimeType => typeof(Behaviour_AttackDamage);
    }
}
