/*
 * Exposes the received-history array as a list source for the present page. It derives a reactive
 * entry count, signals whenever the array property emits, and builds history view models for a
 * requested window of entries on demand.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using Program.Scripts.Domains.Present.ReceivedHistory;
using UI.Scripts.Interfaces.Present;
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.PageViewModels.Present
{
    public class ReceivedHistoryListViewModel : IListViewModel<IPresentViewModel>
    {
        public IReadOnlyReactiveProperty<int> Count { get; }
        private IReadOnlyReactiveProperty<ReceivedHistory[]> _receivedHistoryList;

        private SerialDisposable _subscription = new SerialDisposable();

        public ReceivedHistoryListViewModel(
            IReadOnlyReactiveProperty<ReceivedHistory[]> receivedHistoryList,
            Component parent)
        {
            _subscription.AddTo(parent);
            _receivedHistoryList = receivedHistoryList;
            
            // Follows every new array; the derived property is disposed together with the parent
            // component.
            Count = _receivedHistoryList
                .Select(list => list.Length)
                .ToReadOnlyReactiveProperty()
                .AddTo(parent);
        }

        /// <summary>
        /// Emits a Unit each time the history property emits, so the list view can rebuild its
        /// visible rows.
        /// </summary>
        public IObservable<Unit> OnUpdateListAsObservable()
        {
            return _receivedHistoryList.AsUnitObservable();
        }

        /// <summary>
        /// Pages over the current array value. For example, startIndex 10 and count 5 on 12 entries
        /// give 2 view models, and a startIndex past the end gives an empty list.
        /// </summary>
        public List<IPresentViewModel> CreateViewModelList(int startIndex, int count)
        {
            var searchSortResult = _receivedHistoryList.Value
                .Skip(startIndex)
                .Take(count);

            var viewModelList = searchSortResult
                .Select(history => new ReceivedHistoryViewModel(history))
                .Cast<IPresentViewModel>()
                .ToList();
            return viewModelList;
        }

        public bool HasItem => Count.Value > 0;
    }
}
