/*
 * Element flags for debug skills. Values skip 2, so RED is 1 and BLUE is 4, and RED|BLUE gives 5.
 * These numbers differ from E_DamageElement, so the two don't convert by cast.
 */
using Program.Scripts.Utils;
using System;

namespace BattleStage.Scripts.Debug.Skill.Values
{
    // NOTE: 要素はフラグを想定
    [Flags]
    public enum E_Element
    {
        [Display(Name = "赤")] RED = 0b0000_0000_0000_0001, // 1
        [Display(Name = "青")] BLUE = 0b0000_0000_0000_0100, // 4
        [Display(Name = "緑")] GREEN = 0b0000_0000_0000_1000, // 8
        [Display(Name = "白")] WHITE = 0b0000_0000_0001_0000, // 16
        [Display(Name = "黒")] BLACK = 0b0000_0000_0010_0000, // 32
        [Display(Name = "無")] NORMAL = 0b0000_0000_0100_0000 // 64
    }
}
