/*
 * Item reward notice: beyond the base notice fields, it adds only a resource ID and an item
 * thumbnail.
 */
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.Interfaces.LoginBonus
{
    public interface ILoginBonusItemRewardNoticeViewModel : ILoginBonusRewardNoticeViewModel
    {
        string ResourceID { get; }
        ICommonItemThumbnailViewModel CommonItemThumbnailViewModel { get; }
    }
}
