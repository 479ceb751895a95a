/*
 * Shows one equipment prize from a gacha pick-up list and opens its library detail page. The
 * constructor keeps the equipment, builds a parameters view model from it, and copies the pick-up
 * flag, and the display properties read the equipment on each access.
 */
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Equipment.Group;
using Program.Scripts.Domains.GachaCategory;
using UI.Scripts.PageTransitions.Popup.SubPage;
using EquipmentParametersViewModel = UI.Scripts.PageViewModels.Shop.EquipmentParametersViewModel;
using UI.Scripts.Parts;
using UI.Scripts.Route;

namespace UI.Scripts.PageViewModels.Gacha
{
    using Equipment = Program.Scripts.Domains.Equipment.Equipment;
    public class PickUpEquipmentInformationViewModel : Interfaces.Gacha.IPickUpEquipmentInformationViewModel
    {
        private readonly Equipment _equipment;

        public PickUpEquipmentInformationViewModel(GachaGoods<Equipment> goods)
        {
            _equipment = goods.Content;
            // Built once here, so the parameters shown are those of the equipment at construction
            // time.
            EquipmentParametersViewModel = new EquipmentParametersViewModel(goods.Content);
            IsPickUp = goods.IsPickUp;
            IsSlideNext = true;
        }
        
        public int EquipmentID => _equipment.ID.Value;
        public string EquipmentResourceID => _equipment.EquipmentResourceId;
        public EquipType Type => _equipment.TypeId;
        public int Grade => _equipment.Grade;
        public bool IsNew => _equipment.IsNew;
        public int Level => _equipment.CurrentLevel;
        public string EquipmentName => _equipment.Name;
        public bool IsPickUp {get; }

        public bool IsSlideNext { get; set; }
        public Interfaces.Equipment.IEquipmentParametersViewModel EquipmentParametersViewModel { get; }
        
        /// <summary>
        /// Unlike the character version, there is no material branch: every equipment goes straight
        /// to the library detail page.
        /// </summary>
        public void OnClickInfometionButton()
        {
            var routeTransition = PopupController.Instance.GetTransition<LibraryEquipmentDetailTransition>();
            // The library page takes a GroupID, so the equipment's master ID is wrapped as one.
            routeTransition.Initialize(new GroupID(_equipment.MasterID));
            TransitionController.Instance.Transition(routeTransition);
        }
    }
}
