/*
 * Groups for sorting states, from Unknown (0) through Critical, Abnormal, Debuff and Superb to
 * Buff (5).
 */
using Program.Scripts.Utils;

namespace BattleStage.Scripts.Domain
{
    public enum StateSortGroup
    {
        [Display(Name = "未分類")] Unknown = 0,
        [Display(Name = "重篤な状態異常")] Critical = 1,
        [Display(Name = "状態異常")] Abnormal = 2,
        [Display(Name = "ステータス弱体化")] Debuff = 3,
        [Display(Name = "良い状態変化")] Superb = 4,
        [Display(Name = "ステータス強化")] Buff = 5,
    }
}
