
/*
 * Names the unit that died; the unit is kept in a WeakReference wrapper and read back through
 * GetTarget.
 */
using BattleStage.Scripts.Utils;

namespace BattleStage.Scripts.Domain.Models.Events
{
    public class Event_UnitDied : IDomainEvent
    {
        private readonly WeakReference<CharacterUnit> _target;
        
        public Event_UnitDied(CharacterUnit targetUnit)
        {
            _target = new WeakReference<CharacterUnit>(targetUnit);
        }
        
        public CharacterUnit TargetUnit => _target.GetTarget();
    }
}
