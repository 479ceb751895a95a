/*
 * Opens the character library sort/filter sub page. Initialize stores a shared sort-filter
 * subject. Each BindLoadedModels call wraps that subject in a new view model for the view, so both
 * work on the same stream. No loading is needed.
 */
using System.Collections;
using UI.Scripts.PageViewModels.Library;
using UI.Scripts.SubPage.Library;
using UniRx;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class SortFilterCharacterLibraryTransition : CommonSubPageTransition
    {
        /// <summary>
        /// The caller owns this subject. Initialize must set it before binding, or the view model
        /// receives null.
        /// </summary>
        private BehaviorSubject<CharacterSortFilter> _sortFilterStream;

        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var viewModel = new SortFilterCharacterLibraryViewModel(_sortFilterStream);

            var view = _pageInstance.gameObject.GetComponent<SortFilterCharacterLibraryView>();
            view.Bind(viewModel);
        }
        
        public void Initialize(BehaviorSubject<CharacterSortFilter> sortFilterStream)
        {
            _sortFilterStream = sortFilterStream;
        }
    }
}
