/*
 * Data-free marker event; the private constructor limits it to the two shared static instances,
 * told apart by reference.
 */
using BattleStage.Scripts.Domain.Models.Core;

namespace BattleStage.Scripts.Domain.Models.Events
{
    public class DummyEvent_OnUse : IDomainEvent
    {
        private DummyEvent_OnUse()
        {
        }
        
        public static DummyEvent_OnUse EquipmentEffect = new DummyEvent_OnUse();
        public static DummyEvent_OnUse ActiveSkill = new DummyEvent_OnUse();
    }
}
