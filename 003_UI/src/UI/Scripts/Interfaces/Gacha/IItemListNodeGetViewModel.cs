/*
 * One obtained-item row: item thumbnail, name and amount as ready strings, and a visibility flag.
 */
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.Interfaces.Gacha
{
    public interface IItemListNodeGetViewModel
    {
        ICommonItemThumbnailViewModel CommonItemThumbnailViewModel { get; }
        string ItemNameText { get; }
        string ItemAmountText { get; }
        bool IsShow { get; }
    }
}
