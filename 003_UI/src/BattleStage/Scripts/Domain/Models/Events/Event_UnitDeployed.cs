
/*
 * Reports a deployed unit, held in a WeakReference wrapper and read through GetTarget, together
 * with the plain flag passed in as joinSubUnit.
 */
using BattleStage.Scripts.Utils;

namespace BattleStage.Scripts.Domain.Models.Events
{
    public class Event_UnitDeployed : IDomainEvent
    {
        private readonly WeakReference<CharacterUnit> _target;
        
        private readonly bool _joinSubUnit;

        public Event_UnitDeployed(CharacterUnit targetUnit, bool joinSubUnit)
        {
            _target = new WeakReference<CharacterUnit>(targetUnit);
            _joinSubUnit = joinSubUnit;
        }
        
        public CharacterUnit TargetUnit => _target.GetTarget();

        public bool JoinSubUnit => _joinSubUnit;
    }
}
