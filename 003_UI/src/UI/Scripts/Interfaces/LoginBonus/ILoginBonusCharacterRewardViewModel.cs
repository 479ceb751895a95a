/*
 * Login bonus sheet entry for a character reward. It extends the base reward entry with an
 * IsMaterial flag, character ID, resource ID, character type, grade and a character thumbnail view
 * model.
 */
using Program.Scripts.Domains.Character;
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.Interfaces.LoginBonus
{
    public interface ILoginBonusCharacterRewardViewModel : ILoginBonusRewardViewModel
    {
        bool IsMaterial { get; }
        int CharacterID { get; }
        string ResourceID { get; }
        CharacterType CharacterType { get; }
        int Grade { get; }
        ICommonCharacterThumbnailViewModel CommonCharacterThumbnailViewModel { get; }
    }
}
