/*
 * Abstract base for duplicate-condition settings; serialization comes from JsonableBase.
 */
using System;
using UnityEngine;
using Vexe.Runtime.Types;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Debug.Skill.EffectSet
{
    [Serializable]
    public abstract class PrototypeDuplicateCondition : JsonableBase
    {
    }
}
