/*
 * Prototype for a target filter that selects characters with at least one active skill on
 * cooldown. It has no options, so it serializes an empty parameter set for
 * TargetFilter_HasCoolingDownSkill.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug;
using BattleStage.Scripts.Domain.Models.Selector;
using Vexe.Runtime.Types;

namespace Script.Debug.Skills.Prototypes
{
    /// <summary>
    /// クールタイム中のスキルがあるユニットを選択する
    /// </summary>
    public class TF_HasCoolingDownSkill : PrototypeTargetFilter
    {
        [Show]
        [Serialize] private readonly TypeDescription Description = new TypeDescription("クールタイム中のアクティブスキルがあるキャラを選択する");

        [Hide]
        [DontSerialize]
        public override Type RuntimeType
        {
            get { return typeof(TargetFilter_HasCoolingDownSkill); }
        }

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            // Empty because this filter takes no settings.
            return new Dictionary<string, object>
            {
            };
        }
    }
}
