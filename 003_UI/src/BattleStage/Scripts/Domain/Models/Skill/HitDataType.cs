/*
 * Hit data kinds as bit values 0, 1 and 2. Without [Flags], a combined value of 3 prints as "3".
 */
namespace BattleStage.Scripts.Domain.Models.Skill
{
  public enum HitDataType
  {
    TemporalOther = 0,
    TemporalMain = 1 << 0,
    Persistent = 1 << 1
  }
}
