/*
 * Equipment stat types, each tagged with a Japanese Display name; None is -1, so the real stats
 * run from 0 to 3.
 */
#nullable enable

using Program.Scripts.Utils;

namespace Program.Scripts.Domains.Equipment
{
    public enum EquipType
    {
        [Display(Name = "無し")]
        None = -1,
        
        [Display(Name = "HP")]
        Hp = 0,

        [Display(Name = "攻撃力")]
        Attack = 1,

        [Display(Name = "防御力")]
        Defense = 2,

        [Display(Name = "素早さ")]
        Speed = 3,
    }
}
