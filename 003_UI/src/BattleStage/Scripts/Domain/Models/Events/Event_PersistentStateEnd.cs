/*
 * Reports that a persistent state ended, with a reason and the ID of the effect set that caused
 * it. The effect set and target unit IDs are copied at construction, so they stay readable
 * whatever GetTarget later returns for the state.
 */
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Utils;

namespace BattleStage.Scripts.Domain.Models.Events
{
    public class Event_PersistentStateEnd : IDomainEvent
    {
        private readonly StateEndReason _reason;
        private readonly WeakReference<PersistentState> _state;

        public readonly EffectSetInstanceID CausedEffectSetID;

        public readonly EffectSetInstanceID EffectSetID;
        public readonly UnitID TargetUnitID;

        public Event_PersistentStateEnd(StateEndReason reason, PersistentState state, EffectSetInstanceID causeID)
        {
            CausedEffectSetID = causeID;
            EffectSetID = state.EffectSetID;
            // Null when the state has no target unit; state itself must not be null.
            TargetUnitID = state.TargetUnit?.UnitID;
            _reason = reason;
            _state = new WeakReference<PersistentState>(state);
        }

        public StateEndReason Reason => _reason;
        public PersistentState PersistentState => _state.GetTarget();
    }
}
