/*
 * Reward kinds with explicit values 0 to 5, each with a Japanese Display label.
 */
using Program.Scripts.Utils;

namespace Program.Scripts.Domains.Reward
{
    public enum RewardType
    {
        /// <summary>
        /// None = 0, so an unset RewardType reads as no reward.
        /// </summary>
        [Display(Name = "報酬無し")]
        None = 0,

        [Display(Name = "ゴールド")]
        Gold = 1,

        [Display(Name = "経験値")]
        Experience = 2,

        [Display(Name = "アイテム")]
        Item = 3,

        [Display(Name = "キャラクタ")]
        Character = 4,

        [Display(Name = "装備品")]
        Equipment = 5,
    }
}
