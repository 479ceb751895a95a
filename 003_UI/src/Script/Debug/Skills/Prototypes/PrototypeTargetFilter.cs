/*
 * Abstract base for target filter prototypes; it adds no members to JsonableBase, so subclasses
 * such as TF_HPRatioOrder supply everything.
 */
using System;
using UnityEngine;
using BattleStage.Scripts.Debug;
using Vexe.Runtime.Types;
using BattleStage.Scripts.Debug.Skill;
using BattleStage.Scripts.Debug.Skill.Edit;
using Vexe.Runtime.Extensions;

namespace Script.Debug.Skills.Prototypes
{
    [System.Serializable]
    public abstract class PrototypeTargetFilter : JsonableBase
    {
        
    }
}
