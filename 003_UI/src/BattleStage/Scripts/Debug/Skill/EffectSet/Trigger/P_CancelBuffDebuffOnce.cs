/*
 * Editor prototype for an effect part that cancels the buff or debuff on one chosen status
 * parameter for one action; it serializes that parameter and links to
 * Behaviour_CancelBuffDebuffOnce.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Status;
using UnityEngine;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    [Serializable]
    public class P_CancelBuffDebuffOnce : PrototypeSkillEffectPart
    {
        [Show]
        [Serialize]
        [Comment("対象ステータスパラメータ")]
        private UnitStatusParameterType _targetParameter;

        [Show]
        [Serialize]
        private TypeDescription Description = new TypeDescription("指定効果のバフ・デバフを１アクションの間、相殺する");

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            // The parameter is written by its enum name, not its number, so renaming a
            // UnitStatusParameterType member changes the output while reordering members does not.
            return new Dictionary<string, object>()
            {
                {"parameter", _targetParameter.ToString()}
            };

        }

        [Hide]
        [DontSerialize]
        public override Type RuntimeType => typeof(Behaviour_CancelBuffDebuffOnce);
    }
}
