/*
 * Holds the display data for one equipment login bonus reward and builds its thumbnail view model
 * from the same ID, resource, type and grade values. All values are fixed at construction. The
 * reward type tag is always Equipment, and LoginBonusViewModel switches on that tag when it makes
 * notice view models.
 */
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Interfaces.LoginBonus;
using UI.Scripts.UIEnum;
namespace UI.Scripts.PageViewModels.LoginBonus
{
    public class LoginBonusEquipmentRewardViewModel : ILoginBonusEquipmentRewardViewModel
    {
        public LoginBonusEquipmentRewardViewModel(
            bool isMaterial,
            int equipmentID,
            string resourceID,
            EquipType equipType,
            int grade,
            string name,
            int amount,
            int orderNumber,
            bool isAcquired,
            bool isFeatured
        )
        {
            IsMaterial = isMaterial;
            EquipmentID = equipmentID;
            ResourceID = resourceID;
            EquipType = equipType;
            Grade = grade;
            // IsMaterial must already be assigned here, because the thumbnail receives its
            // negation read back from the property. If this line moved above that assignment,
            // every reward would pass true.
            CommonEquipmentThumbnailViewModel = new LoginBonusEquipmentRewardThumbnailViewModel(
                equipmentID,
                resourceID,
                equipType,
                !IsMaterial,
                grade
            );
            LoginBonusRewardType = LoginBonusRewardType.Equipment;
            Name = name;
            Amount = amount;
            // OrderNumber, IsAcquired and IsFeatured are stored as given, with no range or
            // consistency check.
            OrderNumber = orderNumber;
            IsAcquired = isAcquired;
            IsFeatured = isFeatured;
        }
        
        public bool IsMaterial { get; }
        public int EquipmentID { get; }
        public string ResourceID { get; }
        public EquipType EquipType { get; }
        public int Grade { get; }
        public ICommonEquipmentThumbnailViewModel CommonEquipmentThumbnailViewModel { get; }
        public LoginBonusRewardType LoginBonusRewardType { get; }
        public string Name { get; }
        public int Amount { get; }
        public int OrderNumber { get; }
        public bool IsAcquired { get; }
        public bool IsFeatured { get; }
    }
}
