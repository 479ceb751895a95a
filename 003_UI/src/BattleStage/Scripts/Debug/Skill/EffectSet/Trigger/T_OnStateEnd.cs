/*
 * Prototype for a trigger that fires when a status effect ends for one of the selected reasons.
 * The reason flags and a self-expiry switch are edited in the inspector. GetSerializeParameters
 * flattens the flags into one '|'-joined string under "reasons" and passes the bool unchanged
 * under "selfExpired".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Debug.Skill.Values;
using BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers;
using Program.Scripts.Extensions;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    /// <summary>
    /// ターゲットのステータスエフェクトが終了した時のトリガータイプのプロトタイプ
    /// </summary>
    [Serializable]
    public class T_OnStateEnd : PrototypeEffectTrigger
    {
        [Show]
        [Serialize] private TypeDescription Description = new TypeDescription("状態変化が指定した理由で終了したときに発動する");

        [Show]
        [Serialize]
        [Comment("終了理由")]
        [EnumMask]
        private E_StateEndReason _reasons;

        /// <summary>
        /// Off by default, so a new instance reacts to any ending state that matches the reasons,
        /// not only this effect's own.
        /// </summary>
        [Show]
        [Serialize]
        [Comment("この効果の終了時のみの場合On")]
        private bool _isSelfExpired;

        [Hide]
        [DontSerialize]
        public override Type RuntimeType
        {
            get { return typeof(Factory_OnStateEndHandler); }
        }

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            var delimiter = new string('|', 1);
            // SplitFlags breaks the mask into elements, ToString gives each one's enum name, and
            // JoinString puts '|' between them; two flags named A and B give "A|B", and a single
            // flag gives just its name.
            var serializedReasons = _reasons.SplitFlags().Select(x => x.ToString()).JoinString(delimiter);
            return new Dictionary<string, object>
            {
                { "reasons", serializedReasons },
                { "selfExpired", _isSelfExpired },
            };
        }
    }
}
