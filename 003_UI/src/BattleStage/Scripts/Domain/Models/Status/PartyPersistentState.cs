/*
 * Keeps a per-unit view of one shared party state: every IPersistentState member reads through a
 * weak reference to the original state. Each wrapper owns its own value store and its own end
 * flag. EndApply runs the effect set's end hook for this unit and clears only the local values.
 * The shared state itself is not disposed here. ResetOnContinue detaches the wrapper from the
 * original and from its unit, so the delegating members can no longer be relied on afterwards.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers;
using BattleStage.Scripts.Utils;
using BattleStage.Scripts.View;

namespace BattleStage.Scripts.Domain.Models.Status
{
    public class PartyPersistentState: IPersistentState
    {
        /// <summary>
        /// The weak reference keeps the wrapper from holding the original alive; every delegating
        /// member below depends on the original still being reachable here.
        /// </summary>
        private readonly BattleStage.Scripts.Utils.WeakReference<IPersistentState> _stateRef;

        private IPersistentState _state => _stateRef.GetTarget();
        
        internal PartyPersistentState(IPersistentState original, CharacterUnit targetUnit)
        {
            _stateRef = new BattleStage.Scripts.Utils.WeakReference<IPersistentState>(original);
            TargetUnit = targetUnit;
        }

        public CharacterUnit TargetUnit { get; private set; }

        /// <summary>
        /// Values are stored per part id, and inside that under either a Type key (typed overloads)
        /// or a string key (named overloads). The two kinds of key never collide, even though they
        /// share one inner dictionary.
        /// </summary>
        private Dictionary<IntIDValueObject, Dictionary<object, object>> _valueStores = new Dictionary<IntIDValueObject, Dictionary<object, object>>();

        private bool endApplied;
        
        /// <summary>
        /// The getters call this too, so reading an unknown id leaves an empty store behind.
        /// </summary>
        private Dictionary<object, object> GetOrCreateStore(IntIDValueObject id)
        {
            if (!_valueStores.TryGetValue(id, out var store))
            {
                store = new Dictionary<object, object>();
                _valueStores[id] = store;
            }

            return store;
        }

        public void SetValue<T>(BehaviourPartID id, T data) where T:class
        {
            var store = GetOrCreateStore(id);
            store[typeof(T)] = data;
        }

        public void SetValue<T>(BehaviourPartID id, string name, T data)
        {
            var store = GetOrCreateStore(id);
            store[name] = data;
        }

        public T GetValue<T>(BehaviourPartID id) where T : class
        {
            var store = GetOrCreateStore(id);
            if (store.TryGetValue(typeof(T), out var v))
            {
                // The cast uses 'as', so a stored value of another type comes back as null rather
                // than throwing.
                return v as T;
            }

            return null;
        }

        public T GetValue<T>(BehaviourPartID id, string name)
        {
            var store = GetOrCreateStore(id);
            if (store.TryGetValue(name, out var v))
            {
                // This is a direct cast, so the stored type must match exactly. For example,
                // SetValue(id, "hits", 3) followed by GetValue<long>(id, "hits") throws, because a
                // boxed int cannot be unboxed to long.
                return (T) v;
            }

            // A missing name yields default(T), for example 0 for int.
            return default(T);
        }

        public void EndApply(CharacterUnit unit, StateEndReason reason, ISkillEffectSet cause = null)
        {
            // The flag makes a repeated end call a no-op, so the end hook runs at most once per
            // wrapper.
            if (endApplied)
            {
                return;
            }

            endApplied = true;
            EffectSet.OnBeforeStateEnd(unit, this, reason, cause);
            // Only this unit's values are dropped; the original state stays untouched.
            _valueStores.Clear();
        }

        #region IPersistentState
        public Category Category => _state.Category;

        public bool IsNotExpired => _state.IsNotExpired;

        public bool IsActive => _state.IsActive;

        public SkillEffectSet EffectSet => _state.EffectSet;

        public int BeginTurn => _state.BeginTurn;

        public int ConsumedTurns => _state.ConsumedTurns;

        public bool IsExpired => _state.IsExpired;

        public bool IsImmortal => _state.IsImmortal;

        public CharacterUnit OriginUnit => _state.OriginUnit;

        public int GetAffectCountOf(ISkillBehaviour behaviour)
        {
            return _state.GetAffectCountOf(behaviour);
        }

        public void IncrementAffectCountOf(ISkillBehaviour behaviour)
        {
            _state.IncrementAffectCountOf(behaviour);
        }

        public PersistentStateRemainCountInfo GetRemainCount()
        {
            return _state.GetRemainCount();
        }

        public void StartApply(CharacterUnit unit)
        {
            _state.StartApply(unit);
        }

        public void UpdateApply(CharacterUnit unit)
        {
            _state.UpdateApply(unit);
        }
 
        public IEnumerable<HandlerBase> EnumHandlers()
        {
            return _state.EnumHandlers();
        }

        public void Attach(HandlerBase handler)
        {
            _state.Attach(handler);
        }

        public void Attach(IDisposable disposable)
        {
            _state.Attach(disposable);
        }

        #endregion

        public void ResetOnContinue()
        {
            // After this, _state no longer points to the original, so only the local fields remain
            // meaningful.
            _stateRef.SetTarget(null);
            _valueStores.Clear();
            TargetUnit = null;
        }
    }
}
