/*
 * Editor-side prototype for a trigger that fires when a unit is knocked out by this effect set's
 * own effect. It has no options beyond its description and maps to Factory_OnKillByTheEffect at
 * runtime.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug.Skill.Values;
using BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers;
using Script.Debug.Skills.Prototypes;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    /// <summary>
    /// このエフェクトセットの効果によって戦闘不能になったときのトリガータイプのプロトタイプ
    /// </summary>
    [Serializable]
    public class T_OnKillByTheEffect : PrototypeEffectTrigger
    {
        [Show]
        [Serialize] private TypeDescription Description = new TypeDescription("この効果で戦闘不能になった時");

        [Hide]
        [DontSerialize]
        public override Type RuntimeType
        {
            get { return typeof(Factory_OnKillByTheEffect); }
        }

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            // Empty because this trigger has no settings to pass on.
            return new Dictionary<string, object>
            {
            };
        }
    }
}
