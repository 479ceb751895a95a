/*
 * Tracks which party members among a skill's targets have received a party-wide state. It also
 * hands each member a PartyPersistentState wrapper around one shared original. The target list is
 * fixed at construction. The applied list grows through TrySetIDAsApplied and shrinks through
 * RemoveIDAsDead. Wrappers are created lazily and cached per unit id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Skill;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.Models.Status
{
    public class PartyStateApplicationInfo
    {
        private readonly List<UnitID> _appliedIDList;
        private readonly List<UnitID> _targetIDList;

        private readonly Dictionary<UnitID, IPersistentState> _privateMap;
        public PartyStateApplicationInfo(SkillProcessData processData, Party party, IPersistentState state)
        {
            _processData = processData;
            _originalState = state;
            // Only targets that belong to the given party are kept. Targets from the other side
            // never count as applicable.
            var ids = processData.TargetUnits
                .Where(x => party.IsMember(x.UnitID))
                .Select(x => x.UnitID);
            _targetIDList = new List<UnitID>(ids);
            _appliedIDList = new List<UnitID>();
            _privateMap = new Dictionary<UnitID, IPersistentState>();
        }

        private readonly IPersistentState _originalState;

        private readonly SkillProcessData _processData;


        public SkillProcessData ProcessData => _processData;

        public IPersistentState OriginalState => _originalState;

        private bool immortal;

        public bool StateIsImmotal => ProcessData.EffectSet.PersistentState.Immortal;

        /// <summary>
        /// Non-targets are rejected. This method does not check for an existing entry, so calling
        /// it twice adds the id twice, while ShouldApplyForID checks membership before that
        /// happens.
        /// </summary>
        public bool TrySetIDAsApplied(UnitID unitId)
        {
            if (!_targetIDList.Contains(unitId))
            {
                return false;
            }

            _appliedIDList.Add(unitId);
            return true;
        }

        public bool RemoveIDAsDead(UnitID unitId)
        {
            // The cached wrapper is dropped too, so a later GetPrivateState for this unit builds a
            // fresh one with empty values.
            _privateMap.Remove(unitId);
            return _appliedIDList.Remove(unitId);
        }

        public bool AlreadyApplied(UnitID unitId)
        {
            return _appliedIDList.Contains(unitId);
        }

        public IEnumerable<UnitID> GetAppliedIDs()
        {
            return _appliedIDList;
        }

        public bool ShouldApplyForID(UnitID unitId)
        {
            if (!_targetIDList.Contains(unitId))
            {
                return false;
            }

            return !_appliedIDList.Contains(unitId);
        }

        public IEnumerable<UnitID> AppliedIDs => _appliedIDList;

        /// <summary>
        /// The first call for a unit creates its wrapper, and later calls return that same
        /// instance, so values set through it persist for the unit.
        /// </summary>
        public IPersistentState GetPrivateState(CharacterUnit unit)
        {
            if (_privateMap.TryGetValue(unit.UnitID, out var state))
            {
                return state;
            }

            state = new PartyPersistentState(_originalState, unit);
            _privateMap[unit.UnitID] = state;
            return state;
        }

        public void ResetOnContinue()
        {
            // Each wrapper is detached before the original is reset, since the original's reset
            // disposes it.
            _privateMap.Values.Foreach(x => x.ResetOnContinue());
            _privateMap.Clear();
            _originalState.ResetOnContinue();
        }
    }
}
