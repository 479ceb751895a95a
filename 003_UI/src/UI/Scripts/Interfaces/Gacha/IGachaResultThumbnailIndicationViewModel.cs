/*
 * One gacha result thumbnail. It carries a GoodsType alongside three thumbnail view models, one
 * each for character, equipment and item, plus an unsigned item count.
 */
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Gacha
{
    public interface IGachaResultThumbnailIndicationViewModel
    {
        GoodsType GoodsType { get; }
        ICommonCharacterThumbnailViewModel CharacterThumbnailViewModel { get; }
        ICommonEquipmentThumbnailViewModel EquipmentThumbnailViewModel { get; }
        ICommonItemThumbnailViewModel ItemThumbnailViewModel { get; }
        uint ItemCount { get; }
    }
}
