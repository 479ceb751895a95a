/*
 * Equipment sort keys with explicit values 0 to 4, each tagged with a Japanese Display name; Grade
 * is labelled with a star.
 */
#nullable enable

using Program.Scripts.Utils;

namespace Program.Scripts.Domains.Equipment.SortFilterTypes
{
    public enum EquipSortType
    {
        [Display(Name = "デフォルト")]
        Default = 0,
        
        [Display(Name = "★")]
        Grade = 1,
        
        [Display(Name = "装備品名")]
        Name = 2,

        [Display(Name = "Lv")]
        Level = 3,

        [Display(Name = "メイン効果")]
        MainEffect = 4,
    }
}
