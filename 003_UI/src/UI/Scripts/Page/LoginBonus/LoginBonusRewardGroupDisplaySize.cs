/*
 * Reward group display sizes whose values equal their day counts: 7, 15 and 30.
 */
namespace UI.Scripts.Page.LoginBonus
{
    public enum LoginBonusRewardGroupDisplaySize
    {
        Days7 = 7,
        Days15 = 15,
        Days30 = 30,
    }
}
