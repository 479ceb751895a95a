/*
 * Holds the chosen episode sort order, starting from the type given at construction. On a sort
 * click it stores the new type before forwarding it to the episode toggle view model, so
 * SelectedEpisodeSortType already holds it during that call.
 */
using UI.Scripts.Interfaces.Episode;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    public class SortEpisodeReadingViewModel : ISortEpisodeReadingViewModel
    {
        private readonly ICharacterEpisodeToggleViewModel _toggleViewModel;

        public SortEpisodeReadingViewModel(EpisodeSortType sortType, ICharacterEpisodeToggleViewModel toggleViewModel)
        {
            SelectedEpisodeSortType = sortType;
            _toggleViewModel = toggleViewModel;
        }

        public EpisodeSortType SelectedEpisodeSortType { get; private set; }

        public void OnClickSortButton(EpisodeSortType type)
        {
            SelectedEpisodeSortType = type;
            _toggleViewModel.OnClickSortButton(type);
        }
    }
}
