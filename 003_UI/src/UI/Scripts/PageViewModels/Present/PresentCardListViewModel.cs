/*
 * Pages a reactive array of presents into PresentViewModel items for a list view. The item count
 * follows the array's length. CreateViewModelList builds the view models for one slice, remembers
 * that slice in ViewPresentList, and forwards receive clicks from those items to Selection.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Present;
using UI.Scripts.Interfaces.Present;
using UI.Scripts.Interfaces.Common;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Present
{
    public class PresentCardListViewModel : IListViewModel<IPresentViewModel>
    {
        public Program.Scripts.Domains.Present.Present[] ViewPresentList { get; private set; }

        private readonly IReadOnlyReactiveProperty<Program.Scripts.Domains.Present.Present[]> _presentList;

        private readonly IReadOnlyReactiveProperty<int> _count;
        
        /// <summary>
        /// プレゼント一覧の取得に使う
        /// </summary>
        private readonly Subject<IPresent> _selection = new Subject<IPresent>();
        public Subject<IPresent> Selection => _selection;

        /// <summary>
        /// Holds the click subscription for the latest slice only; assigning a new one disposes the
        /// old one.
        /// </summary>
        private readonly SerialDisposable _subscription = new SerialDisposable();

        public IReadOnlyReactiveProperty<int> Count => _count;

        /// <summary>
        /// プレゼント一覧にViewModelを使う
        /// </summary>
        /// <param name="presentList"></param>
        public PresentCardListViewModel(IReadOnlyReactiveProperty<Program.Scripts.Domains.Present.Present[]> presentList, Component parent)
        {
            // Ties the click subscription and the count to the parent component's lifetime.
            _subscription.AddTo(parent);
            _presentList = presentList;
            _count = _presentList.Select(list => list.Length).ToReadOnlyReactiveProperty().AddTo(parent);

            // Starts empty so ViewPresentList is not null before the first slice is built.
            ViewPresentList = new Program.Scripts.Domains.Present.Present[0];
        }

        /// <summary>
        /// プレゼントリストの一覧の更新にサブスクライブする
        /// </summary>
        /// <returns></returns>
        public IObservable<Unit> OnUpdateListAsObservable()
        {
            return _presentList.AsUnitObservable();
        }

        /// <summary>
        /// ここからプレゼント取得のViewModelを返す
        /// </summary>
        /// <param name="startIndex"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<IPresentViewModel> CreateViewModelList(int startIndex, int count)
        {
            // For example, with 12 presents, startIndex 10 and count 5 keep indices 10 and 11, and
            // a start past the end yields no items.
            ViewPresentList = _presentList.Value.Skip(startIndex).Take(count).ToArray();
            var viewModels = ViewPresentList.Select(present => new PresentViewModel(present))
                                            .ToArray();
            // Replacing the disposable drops clicks from earlier slices, so only the items just
            // returned can push to Selection.
            _subscription.Disposable = Observable.Merge(viewModels.Select(viewModel => viewModel.OnClickReceiveAsObservable())).Subscribe(present =>
            {
                _selection.OnNext(present);
            });
            return viewModels.Cast<IPresentViewModel>().ToList();
        }

        /// <summary>
        /// アイテムが１つ以上あるかどうか
        /// </summary>
        public bool HasItem => _count.Value > 0;
    }
}
