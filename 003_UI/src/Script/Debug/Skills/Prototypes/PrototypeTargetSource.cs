using System;
using UnityEngine;
using BattleStage.Scripts.Debug;
using Vexe.Runtime.Types;
using BattleStage.Scripts.Debug.Skill;
using BattleStage.Scripts.Debug.Skill.Edit;
using Vexe.Runtime.Extensions;

namespace Script.Debug.Skills.Prototypes
{
    /// <summary>
    /// Hierarchy上に配置されて機能します。
    /// 
    /// ターゲットを選択する順番は
    /// 1.Sourceで必須条件を指定。
    /// 2.Filtersで絞り込み
    /// </summary>
    [System.Serializable]
    public abstract class PrototypeTargetSource : JsonableBase
    {
        
    }
}
