/*
 * Prototype for a trigger that fires when this skill is used. It adds no options of its own and
 * does not override GetSerializeParameters, so parameter output is left to the base class;
 * RuntimeType points to Factory_OnUseHandler.
 */
using System;
using BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    /// <summary>
    /// このスキルが使用されたときのトリガータイプのプロトタイプ
    /// </summary>
    [Serializable]
    public class T_OnUsed : PrototypeEffectTrigger
    {
        [Show]
        [Serialize] private TypeDescription Description = new TypeDescription("スキル使用時のトリガー");

        [Hide]
        [DontSerialize]
        public override Type RuntimeType
        {
            get { return typeof(Factory_OnUseHandler); }
        }
    }
}
