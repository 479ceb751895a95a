using BattleStage.Scripts.Domain.Models.Events;

namespace BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers
{
    /// <summary>
    /// Fires once, on the use event of its skill or equipment.
    /// </summary>
    public class OnUseHandler : HandlerBase
    {
        public OnUseHandler(SkillBehaviourProcessor processor) : base(processor)
        {
            ObserveFirstEvent<DummyEvent_OnUse>();
        }
    }
}
