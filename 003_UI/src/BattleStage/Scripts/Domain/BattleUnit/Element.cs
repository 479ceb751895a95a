/*
 * Battle unit elements. None is 0 and is the default, and RED through NORMAL use 1 to 6, matching
 * E_DamageElement.
 */
using Program.Scripts.Utils;

namespace BattleStage.Scripts.Domain.BattleUnit
{
    public enum Element
    {
        [Display(Name = "None")] None = 0,

        [Display(Name = "赤")] RED = 1,
        [Display(Name = "青")] BLUE = 2,
        [Display(Name = "緑")] GREEN = 3,
        [Display(Name = "白")] WHITE = 4,
        [Display(Name = "黒")] BLACK = 5,
        [Display(Name = "無")] NORMAL = 6,
    }
}
