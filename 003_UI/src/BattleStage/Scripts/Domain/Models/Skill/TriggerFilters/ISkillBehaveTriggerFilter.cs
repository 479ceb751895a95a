/*
 * A JSON-configured check that decides whether a behaviour triggers for given process data, target
 * unit and persistent state.
 */
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;


namespace BattleStage.Scripts.Domain.Models.Skill.TriggerFilters
{
    public interface ISkillBehaveTriggerFilter : IJsonInitializable, IDebugDescriptable
    {
        bool Test(SkillBehaviour behaviour, SkillProcessData processData, CharacterUnit target,
            IPersistentState state);
    }
}
