using BattleStage.Scripts.Domain.Models.Skill.Behaviours;

namespace BattleStage.Scripts.Domain.Models.Skill.PseudoSkill
{
    /// <summary>
    /// A behaviour part that comes from a unit's equipment, held by EquipmentEffects.
    /// </summary>
    public interface IEquipmentEffect : ISkillBehaviourPart
    {
    }
}
