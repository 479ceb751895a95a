/*
 * Keeps a list of modifiers together with a cached sum of their quantities. Adding or removing
 * clears the cache so TotalQuantity recomputes on the next read, while Clear sets it straight to
 * zero. Each added modifier gets a fresh occasion ID and is stamped with the current turn, or 0
 * when no battle controller or turn situation exists.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;
using UnityEngine;

namespace BattleStage.Scripts.Domain.Models.Status
{
    [DebuggerDisplay("sum={Quantity}")]
    [Serializable]
    public class ModifierCollection
    {
        readonly List<Modifier> _modifiers = new List<Modifier>();
        /// <summary>
        /// Starts at 0 rather than null because a new collection is empty.
        /// </summary>
        float? _sumCached = 0f;

        public ModifierCollection()
        {
        }

        public float TotalQuantity
        {
            get
            {
                if (!_sumCached.HasValue) _sumCached = CalcSum();
                return _sumCached.Value;
            }
        }

        float CalcSum()
        {
            return _modifiers.Sum(x => x.Quantity);
        }

        public IEnumerable<Modifier> Modifiers { get { return _modifiers; } }

        public bool Contains(OccasionID occasionID)
        {
            return _modifiers.Any(x => x.OccasionID == occasionID);
        }

        public OccasionID AddModifier(ISkillBehaviour behaviour, float quantity)
        {
            _sumCached = default(float?);
            var occasionId = OccasionID.New();
            _modifiers.Add(new Modifier(occasionId, behaviour.ID, quantity, GetCurrentTurn()));
            return occasionId;
        }

        public void RemoveModifier(OccasionID id)
        {
            _sumCached = default(float?);
            // Removes every modifier with this ID; an unknown ID removes nothing but still clears
            // the cache.
            _modifiers.RemoveAll(x => x.OccasionID == id);
        }

        public void Clear()
        {
            _sumCached = 0;
            _modifiers.Clear();
        }

        private static int GetCurrentTurn()
        {
            if (SingletonMonoBehaviour<BattleController>.Instance == null) return 0;
            else if (TurnSituation.Current == null) return 0;
            return TurnSituation.Current.Turn;
        }

        public ModifierCollection Clone()
        {
            var result = new ModifierCollection();
            result._sumCached = default(float?);
            // The new list holds the same Modifier objects, and its cache is nulled so its sum is
            // recomputed on first read.
            result._modifiers.AddRange(_modifiers);
            return result;
        }
    }
}
