using Program.Scripts.Utils;
using System;

namespace BattleStage.Scripts.Domain.Models.Skill
{
  [Flags]
  public enum TargetType
  {
    // No flag set: the start of an OR-ed set and the result of a failed mask test.
    [Display(Name = "なし")] INVALID = 0,
    [Display(Name = "味方")] FELLOW = 0b00000001,
    [Display(Name = "自分")] MYSEFT = 0b00000100,
    [Display(Name = "敵")] OPPONENT = 0b00001000,
  }
}
