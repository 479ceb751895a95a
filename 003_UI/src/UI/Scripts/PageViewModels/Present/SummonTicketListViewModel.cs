/*
 * Serves the summon-ticket array as a paged list of present view models. Each call to
 * CreateViewModelList builds view models for the requested window, records that window in
 * ViewPresentList, and forwards receive clicks from those view models through Selection.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using Program.Scripts.Domains.Present;
using Program.Scripts.Domains.SummonTicket;
using UI.Scripts.Interfaces.Present;
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.PageViewModels.Present
{
    public class SummonTicketListViewModel : IListViewModel<IPresentViewModel>
    {
        public SummonTicket[] ViewPresentList { get; private set; }

        public IObservable<IPresent> Selection => _selection;
        public IReadOnlyReactiveProperty<int> Count => _count;

        /// <summary>
        /// Selection emits the ticket whose Receive was called; it comes only from the page built
        /// most recently.
        /// </summary>
        private readonly Subject<IPresent> _selection = new Subject<IPresent>();
        /// <summary>
        /// Holds the merged click subscription for the current page and is disposed when the parent
        /// component is destroyed.
        /// </summary>
        private readonly SerialDisposable _subscription = new SerialDisposable();
        private readonly IReadOnlyReactiveProperty<SummonTicket[]> _summonTicketList;
        private readonly IReadOnlyReactiveProperty<int> _count;

        public SummonTicketListViewModel(
            IReadOnlyReactiveProperty<SummonTicket[]> summonTicketList,
            Component parent)
        {
            _subscription.AddTo(parent);
            _summonTicketList = summonTicketList;
            _count = _summonTicketList
                .Select(list => list.Length)
                .ToReadOnlyReactiveProperty()
                .AddTo(parent);
            // Empty until the first page is built, so readers never see null.
            ViewPresentList = new SummonTicket[0];
        }

        public IObservable<Unit> OnUpdateListAsObservable()
        {
            return _summonTicketList.AsUnitObservable();
        }

        public List<IPresentViewModel> CreateViewModelList(int startIndex, int count)
        {
            var searchSortResult = _summonTicketList.Value
                .Skip(startIndex)
                .Take(count);

            // Replaced on every call, so it holds only the tickets of the last window requested.
            ViewPresentList = searchSortResult.ToArray();
            var presentViewModels = ViewPresentList
                .Select(present => new PresentViewModel(present))
                .ToArray();

            // Assigning a new value to the SerialDisposable disposes the previous page's
            // subscription first. Clicks on view models from an older page then no longer reach
            // Selection.
            _subscription.Disposable = presentViewModels
                .Select(viewModel => viewModel.OnClickReceiveAsObservable())
                .Merge()
                .Subscribe(present =>
                {
                    _selection.OnNext(present);
                });

            return presentViewModels.Cast<IPresentViewModel>().ToList();
        }

        /// <summary>
        /// Reads the derived count, so it reflects the latest array even before any page has been
        /// built.
        /// </summary>
        public bool HasItem => Count.Value > 0;
    }
}
