/*
 * Login bonus notice for an equipment reward. It adds an equipment ID, resource ID, EquipType,
 * grade and a shared equipment thumbnail to the base notice's type, name and amount.
 */
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Interfaces.Equipment;

namespace UI.Scripts.Interfaces.LoginBonus
{
    public interface ILoginBonusEquipmentRewardNoticeViewModel : ILoginBonusRewardNoticeViewModel
    {
        int EquipmentID { get; }
        string ResourceID { get; }
        EquipType EquipType { get; }
        int Grade { get; }
        ICommonEquipmentThumbnailViewModel CommonEquipmentThumbnailViewModel { get; }
    }
}
