/*
 * Wraps an item reward for the notice display. It copies only the resource ID, name and amount,
 * builds a new non-touchable item thumbnail from that resource ID, and always tags the result as
 * Item.
 */
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.LoginBonus;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageViewModels.LoginBonus
{
    public class LoginBonusItemRewardNoticeViewModel : ILoginBonusItemRewardNoticeViewModel
    {
        /// <summary>
        /// The source reward's order number and acquired and featured flags are not carried over.
        /// rewardViewModel must be non-null, since its members are read before the body runs.
        /// </summary>
        public LoginBonusItemRewardNoticeViewModel(ILoginBonusItemRewardViewModel rewardViewModel)
            : this(rewardViewModel.ResourceID, rewardViewModel.Name, rewardViewModel.Amount)
        {
        }

        public LoginBonusItemRewardNoticeViewModel(
            string resourceID,
            string name,
            int amount
        )
        {
            ResourceID = resourceID;
            CommonItemThumbnailViewModel = new LoginBonusItemRewardThumbnailViewModel(resourceID);
            LoginBonusRewardType = LoginBonusRewardType.Item;
            Name = name;
            Amount = amount;
        }

        public string ResourceID { get; }
        public ICommonItemThumbnailViewModel CommonItemThumbnailViewModel { get; }
        public LoginBonusRewardType LoginBonusRewardType { get; }
        public string Name { get; }
        public int Amount { get; }
    }
}
