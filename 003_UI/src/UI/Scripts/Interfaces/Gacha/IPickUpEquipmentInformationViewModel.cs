/*
 * Display data for one pickup equipment: IDs, type, grade, level, name, new and pickup flags,
 * parameter view model and an info tap. IsSlideNext is the only settable member and matches the
 * list's SelectAtIndex argument.
 */
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Interfaces.Equipment;

namespace UI.Scripts.Interfaces.Gacha
{
    public interface IPickUpEquipmentInformationViewModel
    {
        int EquipmentID { get; }
        string EquipmentResourceID { get; }
        EquipType Type { get; }
        int Grade { get; }
        bool IsNew { get; }
        int Level { get; }
        string EquipmentName { get; }
        bool IsPickUp { get; }
        bool IsSlideNext { get; set; }
        IEquipmentParametersViewModel EquipmentParametersViewModel { get; }
        void OnClickInfometionButton();
    }
}
