/*
 * Login bonus notice for a character reward. It adds a character ID, resource ID, character type,
 * grade and a shared character thumbnail to the base notice's type, name and amount.
 */
using Program.Scripts.Domains.Character;
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.Interfaces.LoginBonus
{
    public interface ILoginBonusCharacterRewardNoticeViewModel : ILoginBonusRewardNoticeViewModel
    {
        int CharacterID { get; }
        string ResourceID { get; }
        CharacterType CharacterType { get; }
        int Grade { get; }
        ICommonCharacterThumbnailViewModel CommonCharacterThumbnailViewModel { get; }
    }
}
