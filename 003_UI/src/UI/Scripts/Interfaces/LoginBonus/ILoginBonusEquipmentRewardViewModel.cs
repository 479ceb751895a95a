/*
 * Login bonus sheet entry for an equipment reward. It extends the base reward entry with an
 * IsMaterial flag, equipment ID, resource ID, EquipType, grade and an equipment thumbnail view
 * model.
 */
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Interfaces.Equipment;

namespace UI.Scripts.Interfaces.LoginBonus
{
    public interface ILoginBonusEquipmentRewardViewModel : ILoginBonusRewardViewModel
    {
        bool IsMaterial { get; }
        int EquipmentID { get; }
        string ResourceID { get; }
        EquipType EquipType { get; }
        int Grade { get; }
        ICommonEquipmentThumbnailViewModel CommonEquipmentThumbnailViewModel { get; }
    }
}
