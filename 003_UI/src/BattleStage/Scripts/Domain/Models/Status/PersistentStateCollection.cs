/*
 * Holds the list of persistent states on one unit and pairs each list change with the state's
 * lifecycle call. Adding calls StartApply. Deleting removes the state and calls EndApply with a
 * reason. CheckStatusChanged prunes expired states first and then reports whether any live one
 * remains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Utils;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Status
{
    [Serializable]
    public sealed class PersistentStateCollection
    {
        [Show] private List<IPersistentState> _statusList;

        public PersistentStateCollection()
        {
            _statusList = new List<IPersistentState>();
        }

        /// <summary>
        /// Duplicates are not checked, and the result is always true.
        /// </summary>
        public bool Add(CharacterUnit unit, IPersistentState persistentState)
        {
            _statusList.Add(persistentState);
            persistentState.StartApply(unit);
            return true;
        }

        public void Delete(CharacterUnit unit, IPersistentState status, StateEndReason reason = StateEndReason.Unknown)
        {
            _statusList.Remove(status);
            status.EndApply(unit, reason);
        }

        public void Delete(CharacterUnit unit, IPersistentState status, ISkillEffectSet cause, StateEndReason reason=StateEndReason.Eliminated)
        {
            _statusList.Remove(status);
            status.EndApply(unit, reason, cause);
        }

        public void RemoveAllOnDeath(CharacterUnit unit)
        {
            // The predicate keeps immortal states. It also keeps owner-synced statuses whose
            // origin is this same unit. Every other state matched here is ended with TargetLost.
            _statusList.ForeachAndRemove(x => !x.IsImmortal && (!x.EffectSet.IsSyncOwnerExistenceStatus() || x.OriginUnit.UnitID != unit.UnitID), x => x.EndApply(unit, StateEndReason.TargetLost));
        }

        public void RemoveAllOnContinute(CharacterUnit unit)
        {
            _statusList.ForeachAndRemove(x => x.EndApply(unit, StateEndReason.Unknown));
        }

        public void UpdateApply(CharacterUnit unit)
        {
            // Iterating over a copy lets UpdateApply calls change the list without breaking the
            // loop.
            var applyingEffects = _statusList.ToArray();
            foreach (var effect in applyingEffects)
            {
                effect.UpdateApply(unit);
            }
        }

        public bool CheckStatusChanged(CharacterUnit unit)
        {
            // Expired states are ended with reason Expired before the check, so the result
            // reflects only survivors.
            DeleteExpired(unit);

            return _statusList.Any(x => x.IsNotExpired);
        }

        private void DeleteEffects(CharacterUnit unit, Func<IPersistentState, bool> condition, StateEndReason reason)
        {
            // The matches are copied first so that removal during the loop does not disturb
            // enumeration. EndApply runs before each removal.
            var targetEffects = _statusList.Where(condition).ToList();
            targetEffects.Foreach(x =>
            {
                x.EndApply(unit, reason);
                _statusList.Remove(x);
            });
        }

        private void DeleteExpired(CharacterUnit unit)
        {
            DeleteEffects(unit, effect => effect.IsExpired, StateEndReason.Expired);
        }

        public void DeleteBadEffects(CharacterUnit unit)
        {
            DeleteEffects(unit, effect => effect.Category.IsBadState(), StateEndReason.Unknown);
        }

        public bool HasAny(Func<IPersistentState, bool> tester)
        {
            return _statusList.Any(tester);
        }
        
        public List<IPersistentState> GetEffectList()
        {
            return _statusList.Where(x => x != null).ToList();
        }

        /// <summary>
        /// The query is deferred, so it reflects the list when enumerated. A state must be active,
        /// not hidden and not expired to appear.
        /// </summary>
        public IEnumerable<IPersistentState> GetActiveEffects()
        {
            return _statusList.Where(x => x.IsActive && !x.EffectSet.PersistentState.Hidden && x.IsNotExpired);
        }

        public void Dispose(CharacterUnit unit)
        {
            // Only unexpired states get EndApply with TargetLost. Expired ones are cleared without
            // an end call.
            DeleteEffects(unit, x => x.IsNotExpired, StateEndReason.TargetLost);
            _statusList.Clear();
        }
    }
}
