/*
 * Target flags for debug skills. FELLOW is 1, MYSEFT 4 and OPPONENT 8, the same numbers as
 * TargetType, and they combine by OR.
 */
using Program.Scripts.Utils;
using System;

namespace BattleStage.Scripts.Debug.Skill.Values
{
    // NOTE: 対象はフラグを想定
    [Flags]
    public enum E_Target
    {
        [Display(Name = "味方")] FELLOW = 0b0000_0001,
        [Display(Name = "自分")] MYSEFT = 0b0000_0100,
        [Display(Name = "敵")] OPPONENT = 0b0000_1000,
    }
}
