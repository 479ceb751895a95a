/*
 * Declares an item result entry: thumbnail, DropItemRarity, name, obtained count and description.
 */
using BattleStage.Scripts.Domain.Item;

namespace UI.Scripts.Interfaces.Common
{
    public interface IResultItemViewModel
    {
        ICommonItemThumbnailViewModel ThumbnailViewModel { get; }
        DropItemRarity Rarity { get; }
        string ItemName { get; }
        int GotCount { get; }
        string Description { get; }
    }
}
