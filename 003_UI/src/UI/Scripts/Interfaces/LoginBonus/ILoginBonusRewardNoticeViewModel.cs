/*
 * Base of the reward notices: reward type, display name and amount. The character, equipment and
 * item notices extend it.
 */
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.LoginBonus
{
    public interface ILoginBonusRewardNoticeViewModel
    {
        LoginBonusRewardType LoginBonusRewardType { get; }
        string Name { get; }
        int Amount { get; }
        
    }
}
