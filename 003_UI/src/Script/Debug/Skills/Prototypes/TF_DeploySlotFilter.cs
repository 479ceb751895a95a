/*
 * Prototype for a target filter that selects units by whether they are in a deployed slot. One
 * bool is sent under "deployed" to TargetFilter_DeploySlot.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug;
using BattleStage.Scripts.Domain.Models.Selector;
using Vexe.Runtime.Types;

namespace Script.Debug.Skills.Prototypes
{
    /// <summary>
    /// 出撃スロットの状態でフィルタリングするフィルタのプロトタイプ
    /// </summary>
    public class TF_DeploySlotFilter : PrototypeTargetFilter
    {
        /// <summary>
        /// Shown in the inspector but carries no Serialize attribute, unlike the option below.
        /// </summary>
        [Show]
        private readonly TypeDescription Description =
            new TypeDescription("出撃中かどうかでフィルタリング");

        /// <summary>
        /// Serialized like most option fields in these blocks.
        /// </summary>
        [Show]
        [Serialize]
        [Comment("出撃中のみを選択するならOn/サブ枠のみならOff")]
        private bool _deployed = true;

        [Hide]
        [DontSerialize]
        public override Type RuntimeType
        {
            get { return typeof(TargetFilter_DeploySlot); }
        }

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            return new Dictionary<string, object>
            {
                { "deployed", _deployed },
            };
        }
    }
}
