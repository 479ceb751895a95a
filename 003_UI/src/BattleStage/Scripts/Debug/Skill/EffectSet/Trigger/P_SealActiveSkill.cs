/*
 * Selects Behaviour_SealActiveSkill; it has no fields, no description and no parameter override,
 * so serialization relies on the base class.
 */
using System;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    [Serializable]
    public class P_SealActiveSkill : PrototypeSkillEffectPart
    {
        /// <summary>
        /// Type of behaviour
        /// </summary>
        [Hide, DontSerialize]
        public override Type RuntimeType { get { return typeof(Behaviour_SealActiveSkill); } }
    }
}
