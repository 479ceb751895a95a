/*
 * Holds the episode sort choice as a settable SortType, plus reset and change handlers.
 */
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Character
{
    public interface ICharacterEpisodeSortViewModel
    {
        EpisodeSortType SortType { get; set; }
        
        void OnClickResetButton();

        void OnClickChangeButton();
    }
}
