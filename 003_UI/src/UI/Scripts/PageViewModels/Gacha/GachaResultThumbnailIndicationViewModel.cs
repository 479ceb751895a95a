/*
 * Turns one gacha result into the data for its thumbnail slot. Only the thumbnail view model that
 * matches the result's goods type is created.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.PageViewModels.Item;
using UI.Scripts.SubPage.Gacha;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageViewModels.Gacha
{
    public class GachaResultThumbnailIndicationViewModel : IGachaResultThumbnailIndicationViewModel
    {
        /// <summary>
        /// Only the property for the matching goods type gets a value. The other two stay null, and
        /// ItemCount stays 0 unless the result is an item. A goods type not listed leaves all three
        /// null, so readers must branch on GoodsType first.
        /// </summary>
        public GachaResultThumbnailIndicationViewModel(GachaResult gachaResult)
        {
            GoodsType = gachaResult.GoodsType;
            switch (GoodsType)
            {
                case GoodsType.Character:
                    CharacterThumbnailViewModel = new GachaResultCharacterThumbnailViewModel(gachaResult.Character);
                    break;
                
                case GoodsType.Equipment:
                    // No character list is at hand here, so the equipment detail opened from this
                    // thumbnail gets an empty list.
                    EquipmentThumbnailViewModel = new GachaResultEquipmentThumbnailViewModel(gachaResult.Equipment, new List<Program.Scripts.Domains.Character.Character>());
                    break;
                
                case GoodsType.Item:
                    ItemThumbnailViewModel = new ItemNodeViewModel(gachaResult.Item, true);
                    ItemCount = gachaResult.ItemCount;
                    break;
                default:
                    break;
            }
        }
        
        public GoodsType GoodsType { get; }

        public ICommonCharacterThumbnailViewModel CharacterThumbnailViewModel { get; }
        
        public ICommonEquipmentThumbnailViewModel EquipmentThumbnailViewModel { get; }
        public ICommonItemThumbnailViewModel ItemThumbnailViewModel { get; }
        public uint ItemCount { get; }
    }
}
