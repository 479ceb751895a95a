/*
 * Keeps a persistent state's effect in step with whether the unit that caused it is alive.
 * CreateIfNecessary decides whether a tracker is needed and stores the process data on the state,
 * so one part gets at most one tracker per state. It attaches the new tracker to both the state
 * and the target. The tracker listens to EventCenter death and revival events for the owner, and
 * also for the target in non-immortal party states, and reports them through the public callbacks.
 * Disposing it fires CallbackOnComplete with the current active flag and drops every subscription.
 */
using System;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Events;
using UniRx;

namespace BattleStage.Scripts.Domain.Models.Skill
{
    public class OwnerExistenceSyncronizer : IDisposable
    {
        BattleStage.Scripts.Utils.WeakReference<Status.IPersistentState> _state;
        readonly UniRx.CompositeDisposable _disposable = new UniRx.CompositeDisposable();
        /// <summary>
        /// True while the owner exists. It is set from owner.Exists at start and then flipped by
        /// owner death and revival events.
        /// </summary>
        bool _activeFlag;
        /// <summary>
        /// Null means no target event since the last owner event was handled, false means the
        /// target died, and true means the target revived. The owner handlers read this value and
        /// reset it.
        /// </summary>
        bool? _targetIsRevived;

        /// <summary>
        /// Plain fields the caller fills in after creation. A null callback makes the matching
        /// owner handler skip its report.
        /// </summary>
        public Action<bool> CallbackOwnerDied;
        public Action<bool> CallbackOwnerRevived;
        public Action<bool> CallbackOnComplete;

        OwnerExistenceSyncronizer(Status.IPersistentState state, CharacterUnit target)
        {
            _state = new BattleStage.Scripts.Utils.WeakReference<Status.IPersistentState>(state);
            Initialize(target);
            state.Attach(this);
        }

        public Status.IPersistentState State
        {
            get { return _state.GetTarget(); }
        }

        public bool IsActive
        {
            get { return _activeFlag; }
        }

        public static OwnerExistenceSyncronizer CreateIfNecessary(Behaviours.ISkillBehaviourPart part, CharacterUnit target, Status.IPersistentState state, SkillProcessData processData)
        {
            // No tracker is made without an origin unit or master persistent data, or when the
            // master data does not ask for owner syncing.
            if (state.OriginUnit == null || state.EffectSet.PersistentState == null)
                return null;

            if (!state.EffectSet.PersistentState.SyncToOwnerExistence)
                return null;

            // In a party state, the owner's own copy is not tracked; only other members' copies
            // follow the owner.
            if (state.EffectSet.PersistentState.PartyState)
                if (target.UnitID == state.OriginUnit.UnitID)
                    return null;

            // The process data is stored under the full type name plus the part ID. A second call
            // for the same part and state finds it and returns null.
            string key = typeof(OwnerExistenceSyncronizer).FullName;
            var existed = state.GetValue<SkillProcessData>(part.ID, key);

            if (existed != null)
                return null;

            state.SetValue(part.ID, key, processData);
            var sync = new OwnerExistenceSyncronizer(state, target);
            // The target holds the tracker too, besides the state attach done in the constructor.
            target.Attach(sync);
            return sync;
        }

        public static OwnerExistenceSyncronizer CreateWithDefaultCallbacksIfNecessary(Behaviours.ISkillBehaviourPart part, ISkillBehaviour behaviour, CharacterUnit target, Status.IPersistentState state, SkillProcessData processData)
        {
            var sync = CreateIfNecessary(part, target, state, processData);
            if (sync == null)
                return null;

            // Owner death ends this part's effect on the target as a state end with reason
            // Unknown. Owner revival replays the effect through OnTriggered, passing the state.
            sync.CallbackOwnerDied = _ => {
                part.OnBeforeStateEnd(behaviour, target, state, StateEndReason.Unknown);
            };
            sync.CallbackOwnerRevived = _ => {
                part.OnTriggered(behaviour, processData, target, state);
            };

            return sync;
        }

        void Initialize(CharacterUnit target)
        {
            var owner = State.OriginUnit;
            var skillEffectSet = State.EffectSet;

            // Owner events are always watched. Target events are watched only for party states
            // that are not immortal, so for other states the target flag stays null.
            SetExistenceEventHandlers(owner.UnitID, OnOwnerDied, OnOwnerRevived);

            _targetIsRevived = null;
            if (skillEffectSet.IsPartyStatus() && !skillEffectSet.IsImmortalStatus())
                SetExistenceEventHandlers(target.UnitID, OnTargetDied, OnTargetRevived);

            // If the owner is already gone, the death handler runs at once. No callback is set yet
            // during construction, so this only leaves the flag false.
            _activeFlag = owner.Exists;
            if (!_activeFlag)
                OnOwnerDied(new Event_UnitDied(owner));
        }

        void SetExistenceEventHandlers(UnitID unitId, Action<Event_UnitDied> onDied, Action<Event_UnitRevived> onRevived)
        {
            // Each subscription filters the global event stream by unit ID and is kept in
            // _disposable, so Dispose stops all of them.
            var unitDied = EventCenter.Observable<Event_UnitDied>()
                .Where(ev => ev.TargetUnit.UnitID == unitId)
                .Subscribe(onDied);

            var unitRevived = EventCenter.Observable<Event_UnitRevived>()
                .Where(ev => ev.TargetUnit.UnitID == unitId)
                .Subscribe(onRevived);

            _disposable.Add(unitDied);
            _disposable.Add(unitRevived);
        }

        void OnOwnerDied(Event_UnitDied eventDied)
        {
            _activeFlag = false;

            // Without a death callback, only the active flag changes and _targetIsRevived is left
            // as it is.
            if (CallbackOwnerDied == null) return;

            // 対象が死んでいれば、すでに死んでいる状態を伝えないこと.
            if (_targetIsRevived == false) return;

            // Trace: with the target alive and no target events the flag is null, so the callback
            // runs. If the target is dead the flag is false, so the report is skipped and false is
            // kept.
            _targetIsRevived = null;
            CallbackOwnerDied(false);
        }

        void OnOwnerRevived(Event_UnitRevived eventRevived)
        {
            const bool kTargetRevived = true;
            _activeFlag = true;

            if (CallbackOwnerRevived == null)
                return;

            // 対象が死んでいれば、行動者が復帰したことを伝えて効果を復活されないこと.
            if (_targetIsRevived == false)
                return;

            // If the target revived on its own while the owner was down, the flag is reset and no
            // revival callback fires. Sequence: owner dies, target dies (false), target revives
            // (true), owner revives: the flag is reset to null and nothing is reported.
            if (_targetIsRevived == kTargetRevived) {
                _targetIsRevived = null;
                return;
            }

            CallbackOwnerRevived(true);
        }

        void OnTargetDied(Event_UnitDied eventDied)
        {
            _targetIsRevived = false;
        }

        void OnTargetRevived(Event_UnitRevived eventRevived)
        {
            _targetIsRevived = true;
        }

        void OnComplete()
        {
            // Reports whether the owner was alive when the tracker completed.
            if (CallbackOnComplete == null) return;
            CallbackOnComplete(IsActive);
        }

        public void Dispose()
        {
            // A second Dispose does nothing, so the completion callback fires at most once.
            if (IsDisposed) return;

            // The completion callback runs before the subscriptions are disposed.
            OnComplete();
            _disposable.Dispose();
        }

        public bool IsDisposed
        {
            get { return _disposable.IsDisposed; }
        }
    }
}
