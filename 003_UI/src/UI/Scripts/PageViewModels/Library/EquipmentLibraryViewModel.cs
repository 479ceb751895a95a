/*
 * Drives the equipment library page from a BehaviorSubject of EquipmentSortFilter. Every filter
 * pushed on it, by the order toggle here or by the sort popup that receives the same subject,
 * becomes a new slide-list view model built by filtering and sorting the full content list again.
 * The sort name on the page follows the same stream.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Library;
using Program.Scripts.Domains.Library.Equipment;
using UI.Scripts.Interfaces.Library;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Equipment;
using UniRx;

namespace UI.Scripts.PageViewModels.Library
{
    public class EquipmentLibraryViewModel : IEquipmentLibraryViewModel
    {
        private readonly BehaviorSubject<EquipmentSortFilter> _sortFilterStream;
        private readonly IObservable<ISlideListEquipmentLibraryViewModel> _slideListViewModel;

        public EquipmentLibraryViewModel(
            IEnumerable<EquipmentLibraryContent> contentList,
            BehaviorSubject<EquipmentSortFilter> sortFilterStream
        )
        {
            _sortFilterStream = sortFilterStream;
            // Select is lazy: each subscriber to SlideListLibrary runs its own mapping, and the
            // BehaviorSubject replays its current filter, so a new subscriber gets a list at once.
            // The whole contentList is passed to Apply on every filter change.
            _slideListViewModel = _sortFilterStream.Select<EquipmentSortFilter, ISlideListEquipmentLibraryViewModel>(sortFilter =>
            {
                var sortedAndFiltered = sortFilter.Apply(contentList);
                return new SlideListEquipmentLibraryViewModel(sortedAndFiltered);
            });
        }

        public IObservable<string> SortName => _sortFilterStream.Select(sortFilter => sortFilter.Name);
        public IObservable<ISlideListEquipmentLibraryViewModel> SlideListLibrary => _slideListViewModel;

        public void OnClickSortButton()
        {
            var transition = PopupController.Instance.GetTransition<SortFilterEquipmentLibraryTransition>();
            // The subject itself is handed to the popup so the popup can push its new filter onto
            // this stream.
            transition.Initialize(_sortFilterStream);

            // ソートポップアップに遷移する
            TransitionController.Instance.Transition(transition);
        }

        public void OnClickSortOrderToggle(SortOrder sort)
        {
            // Only the order changes; sort type, filters and the applied flag carry over, and
            // OnNext rebuilds both the sort name and the slide list.
            var currentSortFilter = _sortFilterStream.Value;
            var sortFilter = currentSortFilter.WithSortOrder(sort);
            _sortFilterStream.OnNext(sortFilter);
        }
    }
}
