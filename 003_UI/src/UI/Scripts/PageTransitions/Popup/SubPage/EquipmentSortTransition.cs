/*
 * Opens the equipment sort and filter sub-page on a sort-filter subject supplied by the caller.
 * Binding wraps that subject in a view model for the sort filter view.
 */
using System.Collections;
using Program.Scripts.Domains.Equipment;
using UI.Scripts.PageViewModels.Equipment;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UniRx;
using EquipmentSortFilter = Program.Scripts.Domains.Equipment.EquipmentSortFilter;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class EquipmentSortTransition : CommonSubPageTransition
    {
        private BehaviorSubject<EquipmentSortFilter.EquipmentSortAndFilter> _sortFilter;

        public override IEnumerator LoadAsync()
        {
            // Nothing is loaded, so the loading flag is dropped again before the page is built.
            _loading.Value = true;
            _loading.Value = false;
            yield break;
        }


        public override void BindLoadedModels()
        {
            var viewModel = new EquipmentSortFilterViewModel(_sortFilter);
            var view =_pageInstance.gameObject.GetComponent<SortFilterEquipmentView>();
            view.Bind(viewModel);
        }

        /// <summary>
        /// Stores the caller's subject by reference for BindLoadedModels, so it must be called
        /// first.
        /// </summary>
        public void Bind(BehaviorSubject<EquipmentSortFilter.EquipmentSortAndFilter> sortFilter)
        {
            _sortFilter = sortFilter;
        }
    }
}
