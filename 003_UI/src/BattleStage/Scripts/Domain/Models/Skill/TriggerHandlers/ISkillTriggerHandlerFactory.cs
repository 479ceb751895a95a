/*
 * A JSON-configured factory that builds a trigger handler for a behaviour processor.
 */
using BattleStage.Scripts.JsonParser;


namespace BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers
{
    public interface ISkillTriggerHandlerFactory : IJsonInitializable, IDebugDescriptable
    {
        HandlerBase NewHandler(SkillBehaviourProcessor processor);
    }
}
