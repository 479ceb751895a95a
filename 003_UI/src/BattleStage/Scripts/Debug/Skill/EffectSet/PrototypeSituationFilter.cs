/*
 * Abstract base for situation filters; serialization comes entirely from JsonableBase.
 */
using System;
using UnityEngine;
using Vexe.Runtime.Types;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Debug.Skill.EffectSet
{
    [Serializable]
    public abstract class PrototypeSituationFilter : JsonableBase
    {
    }
}
