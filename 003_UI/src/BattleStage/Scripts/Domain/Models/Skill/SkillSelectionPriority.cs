/*
 * Skill selection priorities. NotMatch is int.MinValue, so it sorts below every other priority.
 */
using Program.Scripts.Utils;

namespace BattleStage.Scripts.Domain.Models.Skill
{
  public enum SkillSelectionPriority
  {
    [Display(Name = "通常")] Normal = 0,
    [Display(Name = "最優先")] Highest = 100,
    [Display(Name = "抽選対象外")] NotMatch = int.MinValue
  }
}
