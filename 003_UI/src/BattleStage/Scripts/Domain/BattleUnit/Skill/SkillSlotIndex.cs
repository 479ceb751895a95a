/*
 * Skill slot numbers. None is -1, so a default-initialized value is Basic (0), not None.
 */
namespace BattleStage.Scripts.Domain.BattleUnit.Skill
{
  public enum SkillSlotIndex
  {
    None = -1,
    Basic = 0,
    Skill1 = 1,
    Skill2 = 2
  }
}
