/*
 * A debug list of GameObjects tied to a required Type, shown read-only through Vexe inspector
 * attributes.
 */
using System;
using System.Collections.Generic;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug
{

    public interface ITypeFilteredGameObjectList
    {
        Type RequireType { get; }
        [Show, Display(Seq.Readonly)]
        List<UnityEngine.GameObject> List { get; }
    }
}
