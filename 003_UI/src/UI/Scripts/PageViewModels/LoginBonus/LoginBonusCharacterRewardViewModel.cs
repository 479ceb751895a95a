/*
 * Describes one character entry in the login bonus reward list: identity, name, amount, position
 * in the list, and whether it is already acquired or featured. It builds its own thumbnail, which
 * shows the grade badge only when the reward is not a material. The reward type is fixed to
 * Character.
 */
using Program.Scripts.Domains.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.LoginBonus;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageViewModels.LoginBonus
{
    public class LoginBonusCharacterRewardViewModel
        : ILoginBonusCharacterRewardViewModel
    {
        public LoginBonusCharacterRewardViewModel(
            bool isMaterial,
            int characterID, string resourceID,
            CharacterType characterType,
            int grade,
            string name, int amount, int orderNumber,
            bool isAcquired, bool isFeatured)
        {
            IsMaterial = isMaterial;
            CharacterID = characterID;
            ResourceID = resourceID;
            CharacterType = characterType;
            Grade = grade;
            // IsMaterial is assigned above, so the thumbnail reads the constructor's value. If
            // this call ran before that assignment, the property would still be false and the
            // grade would always show.
            CommonCharacterThumbnailViewModel = new LoginBonusCharacterRewardThumbnailViewModel(
                resourceID,
                characterType,
                isGradeDisplay: !IsMaterial,
                grade: grade);
            LoginBonusRewardType = LoginBonusRewardType.Character;
            Name = name;
            Amount = amount;
            OrderNumber = orderNumber;
            IsAcquired = isAcquired;
            IsFeatured = isFeatured;
        }

        public bool IsMaterial { get; }
        public int CharacterID { get; }
        public string ResourceID { get; }
        public CharacterType CharacterType { get; }
        public int Grade { get; }
        public ICommonCharacterThumbnailViewModel CommonCharacterThumbnailViewModel { get; }
        public LoginBonusRewardType LoginBonusRewardType { get; }
        public string Name { get; }
        public int Amount { get; }
        public int OrderNumber { get; }
        public bool IsAcquired { get; }
        public bool IsFeatured { get; }
    }
}
