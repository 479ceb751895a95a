/*
 * Holds the display data for one item login bonus reward, fixed at construction, with a
 * non-touchable thumbnail built from the same resource ID.
 */
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.LoginBonus;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageViewModels.LoginBonus
{
    public class LoginBonusItemRewardViewModel : ILoginBonusItemRewardViewModel
    {
        public LoginBonusItemRewardViewModel(
            string resourceID,
            string name,
            int amount,
            int orderNumber,
            bool isAcquired,
            bool isFeatured
        )
        {
            ResourceID = resourceID;
            CommonItemThumbnailViewModel = new LoginBonusItemRewardThumbnailViewModel(resourceID);
            // The Item tag lets LoginBonusViewModel cast this object back to
            // LoginBonusItemRewardViewModel when it builds the notice. Changing the tag would send
            // the reward to another notice type or to none.
            LoginBonusRewardType = LoginBonusRewardType.Item;
            Name = name;
            Amount = amount;
            OrderNumber = orderNumber;
            IsAcquired = isAcquired;
            IsFeatured = isFeatured;
            
        }
        
        public string ResourceID { get; }
        public ICommonItemThumbnailViewModel CommonItemThumbnailViewModel { get; }
        public LoginBonusRewardType LoginBonusRewardType { get; }
        public string Name { get; }
        public int Amount { get; }
        public int OrderNumber { get; }
        public bool IsAcquired { get; }
        public bool IsFeatured { get; }
    }
}
