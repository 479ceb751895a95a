/*
 * Item thumbnail that only carries a resource ID. IsTouchable is always false and both the click
 * and long-press handlers do nothing, so it is for display only.
 */
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.PageViewModels.LoginBonus
{
    public class LoginBonusItemRewardThumbnailViewModel : ICommonItemThumbnailViewModel
    {
        public LoginBonusItemRewardThumbnailViewModel(string resourceID)
        {
            ResourceID = resourceID;
        }

        public bool IsTouchable => false;
        public string ResourceID { get; }
        public void OnClick()
        {
        }

        public void OnLongPress()
        {
        }
    }
}
