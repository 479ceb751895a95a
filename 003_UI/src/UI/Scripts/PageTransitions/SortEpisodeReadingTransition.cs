/*
 * Opens the episode reading sort sub page with a view model supplied by the caller. It binds
 * through the PageInstance property. The setter must run before binding. Nothing is loaded.
 */
using System.Collections;
using UI.Scripts.Interfaces.Episode;

namespace UI.Scripts.PageTransitions
{
    public class SortEpisodeReadingTransition : CommonSubPageTransition
    {
        private ISortEpisodeReadingViewModel _viewModel;
        
        public override IEnumerator LoadAsync()
        {
            yield break;
        }
        
        public override void BindLoadedModels()
        {
            PageInstance.GetComponent<SortEpisodeReadingView>().Bind(_viewModel);
        }

        public void SetSortEpisodeReadingViewModel(ISortEpisodeReadingViewModel viewModel)
        {
            _viewModel = viewModel;
        }
    }
}
