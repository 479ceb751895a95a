/*
 * Opens the unit sort/filter sub page in one of two modes. In the first, SetSortFilterViewModel
 * supplies a ready view model. In the second, Initialize builds a data view model from a
 * sort-filter subject and a page type. Each setter clears the other mode's field, so whichever was
 * called last decides what BindLoadedModels binds. Both modes use the same SortFilterUnitView.
 */
using System.Collections;
using Program.Scripts.Domains.Character.CharacterSortFilter;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.PageViewModels.Character;
using UI.Scripts.PageViewModels.UnitPage.SortFilter;
using UI.Scripts.SubPage.View;
using UniRx;
using CharacterSortFilter = Program.Scripts.Domains.Character.CharacterSortFilter.CharacterSortFilter;
using CharacterSortEnums = UI.Scripts.PageViewModels.UnitPage.SortFilter.CharacterSortEnums;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class SortFilterCharacterTransition : CommonSubPageTransition
    {
        private CharacterSortFilterViewModel _sortFilterViewModel;
        private CharacterSortFilterDataViewModel _sortFilterDataViewModel;


        /// <summary>
        /// Yields null, so the transition waits one frame and loads nothing.
        /// </summary>
        public override IEnumerator LoadAsync()
        {
            yield return null;
        }

        public override void BindLoadedModels()
        {
            // A null data view model means SetSortFilterViewModel was called last, or neither
            // setter was. In that case the plain view model is bound, which may itself be null.
            if (_sortFilterDataViewModel == null)
            {
                var viewModel = _sortFilterViewModel;

                var view = _pageInstance.gameObject.GetComponent<SortFilterUnitView>();
                // The cast to the interface picks the view's Bind overload for the plain
                // sort-filter view model.
                view.Bind((ICharacterSortFilterViewModel)viewModel);
                return;
            }
            var dateViewModel = _sortFilterDataViewModel;
            var dataView = _pageInstance.gameObject.GetComponent<SortFilterUnitView>();
            // This cast selects the other Bind overload, for the data-backed view model.
            dataView.Bind((ICharacterSortFilterDataViewModel)dateViewModel);
        }
        
        public void SetSortFilterViewModel(CharacterSortFilterViewModel sortFilterViewModel)
        {
            _sortFilterDataViewModel = null;
            _sortFilterViewModel = sortFilterViewModel;
        }
        
        /// <summary>
        /// Builds the data view model right away from the caller's subject and page type, and drops
        /// any view model set earlier.
        /// </summary>
        public void Initialize(BehaviorSubject<CharacterSortFilter> sortFilterStream, CharacterSortEnums.PageType pageType)
        {
            _sortFilterViewModel = null;
            _sortFilterDataViewModel = new CharacterSortFilterDataViewModel(sortFilterStream, pageType);
        }
    }
}
