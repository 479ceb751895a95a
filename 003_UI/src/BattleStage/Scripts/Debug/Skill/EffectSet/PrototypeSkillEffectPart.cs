/*
 * Abstract base for the effect parts a PrototypeSkillBehaviour lists; it adds no members to
 * JsonableBase.
 */
using System;
using UnityEngine;
using Vexe.Runtime.Types;

using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.JsonParser;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Debug.Skill.EffectSet
{
    [Serializable]
    public abstract class PrototypeSkillEffectPart : JsonableBase
    {
    }
}
