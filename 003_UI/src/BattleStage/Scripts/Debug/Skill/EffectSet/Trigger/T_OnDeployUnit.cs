/*
 * A trigger prototype whose RuntimeType names Factory_OnDeployUnitHandler, so JsonableBase.ToJson
 * writes, in compact form,
 * {"type":"Factory_OnDeployUnitHandler","arguments":{"includeJoinSubUnit":false}}, with the one
 * inspector flag as its only argument.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    [Serializable]
    public class T_OnDeployUnit : PrototypeEffectTrigger
    {
        [Show]
        [Serialize]
        [Comment ("サブ枠からの出撃も含むならOn／含めないならOff")]
        private bool _includeJoinSubUnit;

        [Show]
        [Serialize]
        private TypeDescription Description = new TypeDescription("Wave開始・ユニット出撃時のトリガー");
        public T_OnDeployUnit()
        {
        }

        [Hide]
        [DontSerialize]
        public override Type RuntimeType
        {
            get { return typeof(Factory_OnDeployUnitHandler); }
        }

        /// <summary>
        /// The key becomes the property name inside the arguments object.
        /// </summary>
        protected override Dictionary<string, object> GetSerializeParameters()
        {
            return new Dictionary<string, object>
            {
                { "includeJoinSubUnit", _includeJoinSubUnit },
            };
        }
    }
}
