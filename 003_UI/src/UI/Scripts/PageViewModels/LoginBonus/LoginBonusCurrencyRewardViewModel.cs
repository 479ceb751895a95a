/*
 * Describes a currency entry in the login bonus reward list. The name and resource ID are
 * constants, so only the amount, list position and acquired and featured flags vary per entry.
 */
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.LoginBonus;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageViewModels.LoginBonus
{
    public class LoginBonusCurrencyRewardViewModel
        : ILoginBonusItemRewardViewModel
    {
        /// <summary>
        /// Used by both ResourceID and the thumbnail, so the two always refer to the same resource.
        /// </summary>
        const string CURRENCY_RESOURCE_ID = "Itm0003";
        const string CURRECY_NAME = "宝星石";

        public LoginBonusCurrencyRewardViewModel(
            int amount,
            int orderNumber,
            bool isAcquired, bool isFeatured)
        {
            CommonItemThumbnailViewModel = new LoginBonusItemRewardThumbnailViewModel(CURRENCY_RESOURCE_ID);
            LoginBonusRewardType = LoginBonusRewardType.Currency;
            Amount = amount;
            OrderNumber = orderNumber;
            IsAcquired = isAcquired;
            IsFeatured = isFeatured;
        }

        public LoginBonusRewardType LoginBonusRewardType { get; private set; }
        public string Name => CURRECY_NAME;
        public int Amount { get; private set; }
        public int OrderNumber { get; private set; }
        public bool IsAcquired { get; private set; }
        public bool IsFeatured { get; private set; }
        public string ResourceID => CURRENCY_RESOURCE_ID;
        public ICommonItemThumbnailViewModel CommonItemThumbnailViewModel { get; private set; }
    }
}
