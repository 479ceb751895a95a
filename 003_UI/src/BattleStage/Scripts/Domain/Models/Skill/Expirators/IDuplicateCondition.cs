/*
 * A JSON-configured rule that compares an earlier state with a new effect set and returns a
 * DuplicationJudgement.
 */
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;


namespace BattleStage.Scripts.Domain.Models.Skill.Expirators
{
    public interface IDuplicateCondition : IJsonInitializable, IDebugDescriptable
    {
        DuplicationJudgement Judge(IPersistentState earlierState, SkillEffectSet newEffect);
    }
}
