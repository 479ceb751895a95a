/*
 * Combines the effect, user-equipment and master data interfaces and adds a detail thumbnail view
 * model.
 */
namespace UI.Scripts.Interfaces.Equipment
{
    public interface IEquipmentDetailAViewModel :
        IEquipEffectInformation,
        IUserEquipmentInformationViewModel,
        IEquipMasterParameters
    {
        IDetailEquipmentThumbnailViewModel EquipmentThumbnailViewModel { get; }
    }
}
