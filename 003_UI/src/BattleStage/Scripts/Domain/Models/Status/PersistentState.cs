/*
 * Models one status effect placed on a target unit by an origin unit. It records the global turn
 * and the target's own act-turn count when created. From those, it derives elapsed turns, expiry,
 * remaining-count display and whether the state is active. Per-behaviour affect counters, a keyed
 * value store and attached disposables live alongside. EndApply is the single exit: it runs the
 * effect set's end hook, fires an end event and disposes. After disposal, EffectSet is null and
 * IsExpired reports true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.BattleStage.Scripts.Utils;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Events;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers;
using BattleStage.Scripts.Domain.Models.Timeline;
using BattleStage.Scripts.Utils;
using BattleStage.Scripts.View;
using UniRx;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

#pragma warning disable 660,661

namespace BattleStage.Scripts.Domain.Models.Status
{
    [System.Diagnostics.DebuggerDisplay("{GetDebuggerDisplayString()}")]
    public class PersistentState : IPersistentState
    {
        protected int _expireTurn;
        
        private int _beginTurn;

        /// <summary>
        /// This holds the target unit's own act count from the timeline, not the global turn, so
        /// ConsumedTurns counts only the turns this unit has acted.
        /// </summary>
        private int _actTurnCountAtBeginning;
        
        private BattleStage.Scripts.Utils.WeakReference<CharacterUnit> _target;
        
        private BattleStage.Scripts.Utils.WeakReference<CharacterUnit> _origin;

        private Dictionary<SkillBehaviourID, int> _affectCounters;
        
        [Show]
        protected SkillEffectSet _effectSet;
        
        [Show]
        protected Category _category;

        public PersistentState(CharacterUnit target, CharacterUnit owner, Category category, SkillEffectSet skillEffectSet)
        {
            _target = new BattleStage.Scripts.Utils.WeakReference<CharacterUnit>(target);
            _origin = new BattleStage.Scripts.Utils.WeakReference<CharacterUnit>(owner);
            _effectSet = skillEffectSet;
            _category = category;
            // With no current turn situation, this starts at 0.
            _beginTurn = TurnSituation.Current?.Turn ?? 0;
            // With no target, the baseline is 0.
            _actTurnCountAtBeginning = target != null ? TimelineModel.Instance.GetCurrentTurnOfUnit(target.UnitID) : 0;
            InitializeAffectCounters();
        }

        public int BeginTurn => _beginTurn;

        public int BeginTurnOfUnit => _actTurnCountAtBeginning;
        
        /// <summary>
        /// This is the target's current act count minus the baseline. For example, a baseline of 3
        /// and a current count of 5 give 2. A missing target gives 0.
        /// </summary>
        public int ConsumedTurns
        {
            get
            {
                var ct = TargetUnit;
                if (ct == null)
                {
                    return 0;
                }

                var actTurnOfCurrentUnit = TimelineModel.Instance.GetCurrentTurnOfUnit(ct.UnitID);
                return actTurnOfCurrentUnit - _actTurnCountAtBeginning;
            }
        }

        public virtual bool IsExpired
        {
            get
            {
                // This is checked first because Dispose nulls _effectSet, and the next line would
                // otherwise dereference it.
                if (IsDisposed)
                {
                    return true;
                }

                return EffectSet.Expired(this);
            }
        }
        
        public virtual bool IsImmortal => EffectSet.PersistentState.Immortal;

        public virtual bool IsActive
        {
            get
            {
                if (IsExpired)
                {
                    return false;
                }

                // An owner-synced state goes inactive once its origin unit is gone or no longer
                // exists. A null origin counts as gone.
                if (EffectSet.PersistentState.SyncToOwnerExistence && OriginUnit?.Exists != true)
                {
                    return false;
                }

                return true;
            }
        }

        public CharacterUnit TargetUnit => _target.GetTarget();
        
        public CharacterUnit OriginUnit => _origin.GetTarget();

        /// <summary>
        /// The value store works the same as in PartyPersistentState: entries go under a part id
        /// and then under either a Type key or a string name.
        /// </summary>
        private Dictionary<IntIDValueObject, Dictionary<object, object>> _valueStores = new Dictionary<IntIDValueObject, Dictionary<object, object>>();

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
                return v as T;
            }

            return null;
        }

        public T GetValue<T>(BehaviourPartID id, string name)
        {
            var store = GetOrCreateStore(id);
            if (store.TryGetValue(name, out var v))
            {
                return (T) v;
            }

            return default(T);
        }

        public int GetAffectCountOf(ISkillBehaviour behaviour)
        {
            // Counters exist only for behaviours of the effect set captured at construction. Any
            // other behaviour id throws KeyNotFoundException.
            return _affectCounters[behaviour.ID];
        }

        public void IncrementAffectCountOf(ISkillBehaviour behaviour)
        {
            var count = GetAffectCountOf(behaviour);
            _affectCounters[behaviour.ID] = count + 1;
        }

        public SkillEffectSet EffectSet => _effectSet;

        public EffectSetInstanceID EffectSetID => _effectSet.InstanceID;

        public Category Category => _category;

        public bool IsNotExpired => !IsExpired;

        /// <summary>
        /// Each expirator may offer remaining-count info, and null entries are dropped. The
        /// survivors are sorted by their own ordering, and the last one, the greatest, is shown.
        /// With none left, the result is Nothing.
        /// </summary>
        public virtual PersistentStateRemainCountInfo GetRemainCount()
        {
            var expirators = EffectSet.PersistentState.Expirators
                .Select(x => x.MakeRemainInfo(this))
                .Where(x => x != null)
                .ToArray();

            if (expirators.Length == 0)
            {
                return PersistentStateRemainCountInfo.Nothing;
            }

            Array.Sort(expirators);
            return expirators.Last();
        }

        public void StartApply(CharacterUnit unit)
        {
        }

        public void UpdateApply(CharacterUnit unit)
        {
        }

        private bool endApplied;
        
        public virtual void EndApply(CharacterUnit unit, StateEndReason reason, ISkillEffectSet cause = null)
        {
            // A second call, or a call after disposal, does nothing.
            if (IsDisposed || endApplied)
            {
                return;
            }

            endApplied = true;
            if (unit != null)
            {
                // Party statuses are meant to be ended through PartyPersistentState. Here the code
                // only logs a warning and returns before the event and Dispose, while the flag set
                // above still blocks any later attempt.
                if (EffectSet.IsPartyStatus())
                {
                    BattleLogger.Log.Warn(() => $"なぜかパーティー効果で呼ばれる: {GetDebuggerDisplayString()}");
                    return;
                }
                
                EffectSet.OnBeforeStateEnd(unit, this, reason, cause);
                // The end hook has already run; the log only reports when the caller's unit
                // differs from this state's target.
                BattleLogger.Log.When(() => TargetUnit.UnitID != unit.UnitID)
                    .Error(() => $"継続効果と無関係なユニットがEndApplyを呼び出しました。Unit={BattleLogger.GetUnitLabel(unit)}(id={unit.UnitID})\n{GetDebuggerDisplayString()}", this);
            }
            else
            {
                // A null unit skips the end hook, but the event still fires and the state is still
                // disposed.
                BattleLogger.Log.Error(() => $"継続効果のEndApplyが対象ユニットnullで呼び出されました。\n{GetDebuggerDisplayString()}", this);
            }

            // TemporalState instances end silently, without the end event.
            if (!(this is TemporalState))
            {
                var causeId = cause?.InstanceID;
                EventCenter.Fire(new Event_PersistentStateEnd(reason, this, causeId));
            }

            Dispose();
        }

        public void ResetOnContinue()
        {
            Dispose();
        }
        
        private void InitializeAffectCounters()
        {
            _affectCounters = new Dictionary<SkillBehaviourID, int>();
            // Ids are cloned, so the counter keys do not share instances with the behaviours.
            _effectSet.Behaviours
                .Foreach(x => _affectCounters[x.ID.Clone()] = 0);
        }

 
        public IEnumerable<HandlerBase> EnumHandlers()
        {
            // Only attached handlers are returned; other attached disposables are skipped.
            return _disposable.Where(x => x is HandlerBase).Cast<HandlerBase>();
        }
        
        private CompositeDisposable _disposable = new CompositeDisposable();

        /// <summary>
        /// In UniRx, adding to a CompositeDisposable that is already disposed disposes the item
        /// immediately.
        /// </summary>
        public void Attach(HandlerBase handler)
        {
            _disposable.Add(handler);
        }

        public void Attach(IDisposable disposable)
        {
            _disposable.Add(disposable);
        }

        private void Dispose()
        {
            // Guarding here makes Dispose idempotent and protects _effectSet from being cleared
            // twice.
            if (_disposable.IsDisposed)
            {
                return;
            }

            _disposable.Dispose();
            _effectSet = null;
        }
        
        public bool IsDisposed => _disposable.IsDisposed;
                

        public virtual string GetDebuggerDisplayString()
        {
            string name = null;
            try
            {
                // The exception path covers a null EffectSet or PersistentState. It returns a
                // fixed message for those cases; otherwise it continues with a null name.
                name = EffectSet.PersistentState.NameForDebug;
            }
            catch (Exception)
            {
                if (EffectSet == null)
                {
                    return "EffectSet is null!";
                }

                if (EffectSet.PersistentState == null)
                {
                    return "EffectSet.PersistentState is null!";
                }
            }
            
            var unitName = OriginUnit != null ? OriginUnit.MasterData.Name : "<null>";
            var elapsedTurns = ConsumedTurns;
            var skillName = EffectSet.SkillMaster.Name;
            return $"{name} [付与者={unitName}, 経過T={elapsedTurns}, スキル:{skillName}]";
        }
    }
}
