/*
 * Editor-side prototype for a trigger that fires when a unit is about to deal damage. Two popup
 * choices are edited in the inspector, and GetSerializeParameters hands them on as their raw label
 * strings under "affection" and "operator". RuntimeType names Factory_OnGiveDamageHandler as the
 * runtime counterpart; it is hidden and not serialized, so it only links the prototype to its
 * handler type.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug.Skill.Values;
using BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers;
using UnityEngine.Assertions;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    /// <summary>
    /// ターゲットがダメージを与えようとしたときのトリガータイプのプロトタイプ
    /// </summary>
    [Serializable]
    public class T_OnGiveDamage : PrototypeEffectTrigger
    {
        /// <summary>
        /// Stores the chosen popup label text itself, not an index. With no initializer it stays
        /// null until the inspector or deserialization assigns it, and GetSerializeParameters would
        /// pass that null on unchanged.
        /// </summary>
        [Show]
        [Serialize]
        [Comment("ダメージの種別を指定")]
        [Popup(new[] {"即時", "継続", "両方"})]
        private string _affectType;

        [Show]
        [Serialize]
        [Comment("Character which make an damage")]
        [Popup(new[] {"自分", "味方"})]
        private string _operator;

        [Show]
        [Serialize] private TypeDescription Description = new TypeDescription("ダメージを与えた時");

        [Hide]
        [DontSerialize]
        public override Type RuntimeType
        {
            get { return typeof(Factory_OnGiveDamageHandler); }
        }

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            return new Dictionary<string, object>
            {
                { "affection", _affectType },
                { "operator", _operator },
            };
        }
    }
}
