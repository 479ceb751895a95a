/*
 * Holds the data for the notice shown when equipment is received as a login bonus, in the same way
 * as the character notice. It is built either from an equipment reward view model or from raw
 * values. Both paths create an equipment thumbnail that always shows the grade badge, and fix the
 * reward type to Equipment. Values are set once and never change.
 */
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Interfaces.LoginBonus;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageViewModels.LoginBonus
{
    public class LoginBonusEquipmentRewardNoticeViewModel
        : ILoginBonusEquipmentRewardNoticeViewModel
    {
        /// <summary>
        /// Takes only ID, resource, type, grade, name and amount from the reward and delegates to
        /// the raw-value constructor.
        /// </summary>
        public LoginBonusEquipmentRewardNoticeViewModel(
            ILoginBonusEquipmentRewardViewModel rewardViewModel)
            : this(
                rewardViewModel.EquipmentID,
                rewardViewModel.ResourceID,
                rewardViewModel.EquipType,
                rewardViewModel.Grade,
                rewardViewModel.Name,
                rewardViewModel.Amount)
        {
        }

        public LoginBonusEquipmentRewardNoticeViewModel(
            int equipmentID, string resourceID,
            EquipType equipType,
            int grade,
            string name, int amount)
        {
            EquipmentID = equipmentID;
            ResourceID = resourceID;
            EquipType = equipType;
            Grade = grade;
            CommonEquipmentThumbnailViewModel = new LoginBonusEquipmentRewardThumbnailViewModel(
                equipmentID,
                resourceID,
                equipType,
                isGradeDisplay: true,
                grade: grade);
            LoginBonusRewardType = LoginBonusRewardType.Equipment;
            Name = name;
            Amount = amount;
        }

        public int EquipmentID { get; }
        public string ResourceID { get; }
        public EquipType EquipType { get; }
        public int Grade { get; }
        public ICommonEquipmentThumbnailViewModel CommonEquipmentThumbnailViewModel { get; }
        public LoginBonusRewardType LoginBonusRewardType { get; }
        public string Name { get; }
        public int Amount { get; }
    }
}
