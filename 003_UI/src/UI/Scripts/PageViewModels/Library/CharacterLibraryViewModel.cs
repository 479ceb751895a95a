/*
 * Presents the character library as a stream of slide-list view models. Each sort filter pushed
 * into the shared BehaviorSubject drops material entries, filters and sorts the rest, and yields a
 * fresh list view model. The sort button opens a popup that is handed the same subject, so its
 * choice comes back through this stream. The order toggle pushes a copy of the current filter with
 * only the order changed.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UI.Scripts.Route;
using UI.Scripts.Parts;
using UI.Scripts.Interfaces.Library;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.UIEnum;
using Program.Scripts.Domains.Library.Character;

namespace UI.Scripts.PageViewModels.Library
{
    public class CharacterLibraryViewModel : ICharacterLibraryViewModel
    {
        /// <summary>
        /// Shared with the sort popup and with every list view model built here. Its current Value
        /// is the baseline the order toggle modifies, and a BehaviorSubject replays that value, so
        /// a new subscriber gets a list at once.
        /// </summary>
        readonly BehaviorSubject<CharacterSortFilter> _sortFilterStream;
        readonly IObservable<ISlideListCharacterLibraryViewModel> _slideListViewModel;

        public CharacterLibraryViewModel(IEnumerable<CharacterLibraryContent> contentList,
            BehaviorSubject<CharacterSortFilter> sortFilterStream)
        {
            _sortFilterStream = sortFilterStream;
            // A deferred LINQ query, so the source is enumerated again each time a filter is
            // applied rather than once here.
            var nonMaterialContentList = contentList.Where(content => !content.IsMaterial());
            _slideListViewModel =
                _sortFilterStream.Select(sortFilter =>
                {
                    var sortedContentList = sortFilter.Apply(nonMaterialContentList);
                    // A new list view model is built for every emission, and it also receives the
                    // subject.
                    return new SlideListCharacterLibraryViewModel(sortedContentList, _sortFilterStream) as 
                            ISlideListCharacterLibraryViewModel;
                });
        }

		public IObservable<ISlideListCharacterLibraryViewModel> CharacterListAsObservable { get { return _slideListViewModel; } }
		public IObservable<string> SortName { get { return _sortFilterStream.Select(sortFilter => sortFilter.Name); } }

		public void OnClickSortButton()
		{
		    var transition = PopupController.Instance.GetTransition<SortFilterCharacterLibraryTransition>();
            transition.Initialize(_sortFilterStream);
			TransitionController.Instance.Transition(transition);
		}

	    public void OnClickSortOrderToggle(SortOrder sortOrder)
	    {
	        // Reads Value instead of subscribing, so the current selections are kept: Hp ascending
	        // with only Grade5 becomes Hp descending with only Grade5.
	        var currentSortFilter = _sortFilterStream.Value;
	        var newSortFilter = currentSortFilter.WithSortOrder(sortOrder);
            _sortFilterStream.OnNext(newSortFilter);
	    }

	    public void OnClickCloseButton()
	    {
        }
    }
}
