/*
 * Pairs a GameObject list with the component type T it is meant for. RequireType reports
 * typeof(T), and List hands out the single list instance, which the inspector shows read-only.
 */
using System;
using BattleStage.Scripts.Debug;
using System.Collections.Generic;
using UnityEngine;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug
{
    public class TypeFilteredGameObjectList<T> : ITypeFilteredGameObjectList
    {
        readonly List<GameObject> _list = new List<GameObject>();
        public Type RequireType { get { return typeof(T); } }
        [Display(Seq.Readonly), Show] public List<GameObject> List { get { return _list; } }
    }
}
