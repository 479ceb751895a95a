/*
 * Item reward entry on the sheet, adding a resource ID and an item thumbnail.
 */
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.Interfaces.LoginBonus
{
    public interface ILoginBonusItemRewardViewModel : ILoginBonusRewardViewModel
    {
        string ResourceID { get; }
        ICommonItemThumbnailViewModel CommonItemThumbnailViewModel { get; }
    }
}
