/*
 * Prototype for a trigger that fires when chosen targets take damage. It carries a damage-kind
 * popup label and a target flag mask. GetSerializeParameters passes the label unchanged under
 * "affection" and flattens the mask into a '|'-joined string of enum names under "targets", for
 * Factory_OnTargetDamagedHandler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Debug.Skill.Values;
using BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;
using Program.Scripts.Extensions;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    /// <summary>
    /// 指定したターゲットがダメージを受けたときのトリガータイプのプロトタイプ
    /// </summary>
    [Serializable]
    public class T_OnTargetDamaged : PrototypeEffectTrigger
    {
        [Show]
        [Serialize] private TypeDescription Description = new TypeDescription(string.Empty);

        [Show]
        [Serialize]
        [Comment("")]
        [Popup(new[] {"即時", "継続", "両方"})]
        private string _affectType;

        [Show]
        [Serialize]
        [Comment("")]
        [EnumMask]
        private E_Target _targets = E_Target.MYSEFT;

        [Hide]
        [DontSerialize]
        public override Type RuntimeType
        {
            get { return typeof(Factory_OnTargetDamagedHandler); }
        }

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            var delimiter = new string('|', 1);
            // With the default mask, and if SplitFlags yields that one flag, the result is
            // "MYSEFT"; every extra flag adds "|" and its name.
            var serializedCategories = _targets.SplitFlags().Select(x => x.ToString()).JoinString(delimiter);
            return new Dictionary<string, object>
            {
                { "affection", _affectType },
                { "targets", serializedCategories }
            };
        }
    }
}
