/*
 * Holds the data for the notice shown when a character is received as a login bonus. It is built
 * either from a reward view model, copying its ID, resource, type, grade, name and amount, or from
 * raw values. Both paths create the notice's own thumbnail and fix the reward type to Character.
 * All values are set in the constructor and are read-only afterwards.
 */
using Program.Scripts.Domains.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.LoginBonus;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageViewModels.LoginBonus
{
    public class LoginBonusCharacterRewardNoticeViewModel
        : ILoginBonusCharacterRewardNoticeViewModel
    {
        /// <summary>
        /// Delegates to the raw-value constructor. The reward's IsMaterial, order number and
        /// acquired and featured flags are not carried over.
        /// </summary>
        public LoginBonusCharacterRewardNoticeViewModel(ILoginBonusCharacterRewardViewModel rewardViewModel)
            : this(
                rewardViewModel.CharacterID,
                rewardViewModel.ResourceID,
                rewardViewModel.CharacterType,
                rewardViewModel.Grade,
                rewardViewModel.Name,
                rewardViewModel.Amount)
        {
        }

        public LoginBonusCharacterRewardNoticeViewModel(
            int characterID, string resourceID,
            CharacterType characterType,
            int grade,
            string name, int amount)
        {
            CharacterID = characterID;
            ResourceID = resourceID;
            CharacterType = characterType;
            Grade = grade;
            // Unlike the reward list entry, this thumbnail always shows the grade badge, even for
            // material characters.
            CommonCharacterThumbnailViewModel = new LoginBonusCharacterRewardThumbnailViewModel(
                resourceID,
                characterType,
                isGradeDisplay: true,
                grade: grade);
            LoginBonusRewardType = LoginBonusRewardType.Character;
            Name = name;
            Amount = amount;
        }

        public int CharacterID { get; }
        public string ResourceID { get; }
        public CharacterType CharacterType { get; }
        public int Grade { get; }
        public ICommonCharacterThumbnailViewModel CommonCharacterThumbnailViewModel { get; }
        public LoginBonusRewardType LoginBonusRewardType { get; }
        public string Name { get; }
        public int Amount { get; }
    }
}
