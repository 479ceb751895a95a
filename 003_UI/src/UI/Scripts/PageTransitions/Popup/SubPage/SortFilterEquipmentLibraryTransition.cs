/*
 * Opens the equipment library sort/filter sub page. Initialize stores a shared sort-filter
 * subject. Each BindLoadedModels call wraps that subject in a new view model for the view, so both
 * work on the same stream. No loading is needed.
 */
using System.Collections;
using UI.Scripts.PageViewModels.Library;
using UI.Scripts.SubPage.Library;
using UniRx;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class SortFilterEquipmentLibraryTransition : CommonSubPageTransition
    {
        /// <summary>
        /// The caller owns this subject. Initialize must set it before binding, or the view model
        /// receives null.
        /// </summary>
        private BehaviorSubject<EquipmentSortFilter> _sortFilterStream;

        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var viewModel = new SortFilterEquipmentLibraryViewModel(_sortFilterStream);
            var view = _pageInstance.gameObject.GetComponent<SortFilterEquipmentLibraryView>();
            view.Bind(viewModel);
        }
        
        public void Initialize(BehaviorSubject<EquipmentSortFilter> sortFilterStream)
        {
            _sortFilterStream = sortFilterStream;
        }
    }
}
