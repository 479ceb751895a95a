
/*
 * Names the revived unit, held in a WeakReference wrapper and returned through GetTarget on each
 * TargetUnit read.
 */
using BattleStage.Scripts.Utils;

namespace BattleStage.Scripts.Domain.Models.Events
{
    public class Event_UnitRevived : IDomainEvent
    {
        private readonly WeakReference<CharacterUnit> _target;

        public Event_UnitRevived(CharacterUnit targetUnit)
        {
            _target = new WeakReference<CharacterUnit>(targetUnit);
        }

        public CharacterUnit TargetUnit => _target.GetTarget();
    }
}
