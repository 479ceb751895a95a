/*
 * Base for events about one persistent state: the state is stored in a WeakReference wrapper and
 * read back through GetTarget each time PersistentState is accessed.
 */
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Utils;

namespace BattleStage.Scripts.Domain.Models.Events
{
    public abstract class BasePersistentEvent : IDomainEvent
    {
        private readonly WeakReference<PersistentState> _persistentState;
        
        protected BasePersistentEvent(PersistentState persistentState)
        {
            _persistentState = new WeakReference<PersistentState>(persistentState);
        }

        public PersistentState PersistentState => _persistentState.GetTarget();
    }
}
