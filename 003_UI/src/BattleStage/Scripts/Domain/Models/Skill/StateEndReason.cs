/*
 * Why a persistent state ended, numbered 0 to 6 with Display labels. Unknown is 0 and is the
 * default.
 */
using Program.Scripts.Utils;

namespace BattleStage.Scripts.Domain.Models.Skill
{
  public enum StateEndReason
  {
    [Display(Name = "不明")]
    Unknown,
    
    [Display(Name = "他スキルによる除去")]
    Eliminated,

    [Display(Name = "重複スキルによる除去")]
    Overwrited,

    [Display(Name = "対象死亡による除去")]
    TargetLost,

    [Display(Name = "有効期限切れで終了")]
    Expired,

    [Display(Name = "条件により自発中断")]
    SelfAborted,

    [Display(Name = "条件により自発完了")]
    Completed
  }
}
