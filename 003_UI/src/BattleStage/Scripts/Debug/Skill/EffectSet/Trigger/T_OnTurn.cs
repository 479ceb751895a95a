/*
 * Prototype for a trigger that fires at turn start or turn end, chosen by a single bool sent to
 * Factory_OnTurnHandler under the key "turnBegin".
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug.Skill.Values;
using BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    /// <summary>
    ///     ターン開始／終了時トリガータイプのプロトタイプ
    /// </summary>
    [Serializable]
    public class T_OnTurn : PrototypeEffectTrigger
    {
        [Show]
        [Serialize] private TypeDescription Description = new TypeDescription("ターン開始／終了時にトリガー");

        [Show]
        [Serialize]
        [Comment("ターン開始時ならOn／終了時ならOff")]
        private bool _beginTurn;

        [Hide]
        [DontSerialize]
        public override Type RuntimeType
        {
            get { return typeof(Factory_OnTurnHandler); }
        }

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            // The bool is stored as is; no mapping between the field and the "turnBegin" key other
            // than this entry.
            return new Dictionary<string, object>
            {
                { "turnBegin", _beginTurn }
            };
        }
    }
}
