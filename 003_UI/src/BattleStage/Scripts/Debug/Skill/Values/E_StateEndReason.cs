/*
 * Flag form of the state end reasons, with each reason one bit from 1 to 128 and 2 skipped. The
 * numbers differ from StateEndReason, where Expired is 4 but here is 32, so the enums don't
 * convert by cast.
 */
using Program.Scripts.Utils;
using System;

namespace BattleStage.Scripts.Debug.Skill.Values
{
    [Flags]
    public enum E_StateEndReason
    {
        [Display(Name = "不明")]
        Unknown = 0b0000_0001,
        [Display(Name = "他スキルによる除去")]
        Eliminated = 0b0000_0100,
        [Display(Name = "重複スキルによる除去")]
        Overwrited = 0b0000_1000,
        [Display(Name = "対象死亡による除去")]
        TargetLost = 0b0001_0000,
        [Display(Name = "有効期限切れで終了")]
        Expired = 0b0010_0000,
        [Display(Name = "条件により自発中断")]
        SelfAborted = 0b0100_0000,
        [Display(Name = "条件により自発完了")]
        Completed = 0b1000_0000,
    }
}
