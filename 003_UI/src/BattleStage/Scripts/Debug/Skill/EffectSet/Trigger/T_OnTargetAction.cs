/*
 * Prototype for a trigger that fires just before or just after the effect target acts. The
 * inspector edits a mask of valid action phases and a before/after switch. GetSerializeParameters
 * sends the bool under "beforeAction" and the phase flags as one '|'-joined name string under
 * "validPhase".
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
    /// ターゲットが行動する直前または直後のトリガータイプのプロトタイプ
    /// </summary>
    [Serializable]
    public class T_OnTargetAction : PrototypeEffectTrigger
    {
        [Show]
        [Serialize] private TypeDescription Description = new TypeDescription("効果対象の行動時のトリガー");

        [Show]
        [Serialize]
        [Comment("有効なターンアクションフェーズ")]
        [EnumMask]
        private E_ActionPhase _validPhases = E_ActionPhase.MainTurnAction;

        [Show]
        [Serialize]
        [Comment("行動の直前ならOn／直後ならOff")]
        private bool _beforeAction;

        [Hide]
        [DontSerialize]
        public override Type RuntimeType
        {
            get { return typeof(Factory_OnTargetActionHandler); }
        }

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            var delimiter = new string('|', 1);
            // If SplitFlags yields only the default flag, the value is "MainTurnAction"; with a
            // second flag X set it becomes "MainTurnAction|X", in the order SplitFlags returns
            // them.
            var serializedPhases = _validPhases.SplitFlags().Select(x => x.ToString()).JoinString(delimiter);
            return new Dictionary<string, object>
            {
                { "beforeAction", _beforeAction },
                { "validPhase", serializedPhases },
            };
        }
    }
}
