/*
 * Arena battle result screen: a character resource ID, the result figures, the win streak model
 * and a button hook back to the arena top.
 */
namespace UI.Scripts.Interfaces.Arena
{
    public interface IBattleResultArenaViewModel
    {
        string CharacterResourceID { get; }
        IArenaResultInformationViewModel ArenaResultInformationViewModel { get; }
        IArenaWinningStreakNumberViewModel ArenaWinningStreakNumberViewModel { get; }

        void OnClickArenaTopButton();
    }
}
