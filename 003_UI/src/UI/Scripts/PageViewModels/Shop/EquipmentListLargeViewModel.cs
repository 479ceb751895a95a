/*
 * Builds the display values for a large shop row of one piece of equipment from a GoodsContents
 * entry, reusing EquipmentParametersViewModel for its effect texts.
 */
using UI.Scripts.Interfaces.Equipment;
using Program.Scripts.Domains.Shop;

namespace UI.Scripts.PageViewModels.Shop
{
    public class EquipmentListLargeViewModel : IEquipmentListLargeViewModel
    {
        public EquipmentListLargeViewModel(GoodsContents data)
        {
            CommonThumbnailEquipmentViewModel = new ShopEquipmentThumbnailViewModel(data.Equipment, false, true);
            
            EquipParameters = new EquipmentParametersViewModel(data.Equipment);
            
            EquipNameText = data.Equipment.EquipmentName;
            
            // True when the equipment's Effects has a non-null Random entry.
            IsFixedOfRandomEffect = data.Equipment.Effects.Random != null;
            
            // Currentcount is shown as its plain decimal string, for example 3 becomes "3".
            EquipGetNumberText = data.Currentcount.ToString();
        }

        public ICommonEquipmentThumbnailViewModel CommonThumbnailEquipmentViewModel { get; }
        
        public IEquipmentParametersViewModel EquipParameters { get; }
        
        public string EquipNameText { get; }
        
        public bool IsFixedOfRandomEffect { get; }
        
        public string EquipGetNumberText { get; }
    }
}
