/*
 * A reward entry pairs an item thumbnail model with an amount.
 */
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.Interfaces.Arena
{
    public interface IArenaRewardItem
    {
        ICommonItemThumbnailViewModel ItemThumbnailViewModel { get; }
        int Amount { get; }
    }
}
