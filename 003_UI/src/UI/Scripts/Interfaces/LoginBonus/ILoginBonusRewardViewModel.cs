/*
 * Base of each reward entry on the sheet. It has the same type, name and amount as the notices,
 * plus OrderNumber, IsAcquired and IsFeatured.
 */
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.LoginBonus
{
    public interface ILoginBonusRewardViewModel
    {
        LoginBonusRewardType LoginBonusRewardType { get; }
        string Name { get; }
        int Amount { get; }
        int OrderNumber { get; }
        bool IsAcquired { get; }
        bool IsFeatured { get; }
    }
}
