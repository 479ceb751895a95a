/*
 * Damage element choices for debug skills. INHERIT (0) takes the skill's element, and RED through
 * NORMAL use 1 to 6, the same numbers as Element.
 */
using Program.Scripts.Utils;

namespace BattleStage.Scripts.Debug.Skill.Values
{
    public enum E_DamageElement
    {
        [Display(Name = "スキルから継承")] INHERIT = 0,

        [Display(Name = "赤")] RED = 1,
        [Display(Name = "青")] BLUE = 2,
        [Display(Name = "緑")] GREEN = 3,
        [Display(Name = "白")] WHITE = 4,
        [Display(Name = "黒")] BLACK = 5,
        [Display(Name = "無")] NORMAL = 6
    }
}
