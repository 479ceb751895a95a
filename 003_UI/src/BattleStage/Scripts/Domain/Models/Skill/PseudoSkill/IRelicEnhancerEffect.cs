using BattleStage.Scripts.Domain.Models.Skill.Behaviours;

namespace BattleStage.Scripts.Domain.Models.Skill.PseudoSkill
{
    /// <summary>
    /// A behaviour part that comes from a relic enhancer, held by RelicEnhancers; equipment rate
    /// buffs scale on top of it.
    /// </summary>
    public interface IRelicEnhancerEffect : ISkillBehaviourPart
    {
    }
}
