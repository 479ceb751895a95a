/*
 * Holds one mission tab's list view model in a reactive property and exposes its receive-button
 * clicks as one stable stream. Each UpdateList builds a new SlideListHViewModel, drops the
 * forwarding from the previous one and forwards clicks from the new one. Because of this,
 * subscribers to OnClickReceiveAsObservable keep receiving clicks across rebuilds.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Mission;
using UI.Scripts.PageViewModels.Mission;
using UniRx;

namespace UI.Scripts.PageViewModels
{
    public class MissionTabListViewModel
    {
        private readonly CompositeDisposable _subscription = new CompositeDisposable();
        /// <summary>
        /// Outlives every list rebuild; only its upstream forwarding changes.
        /// </summary>
        private readonly Subject<Program.Scripts.Domains.Missions.Mission> _onClickReceiveSubject = new Subject<Program.Scripts.Domains.Missions.Mission>();
        private ReactiveProperty<ISlideListHViewModel> _viewModel = new ReactiveProperty<ISlideListHViewModel>();
        
        public MissionTabListViewModel()
        {
        }

        public IReadOnlyReactiveProperty<ISlideListHViewModel> ViewModel => _viewModel;

        public IObservable<Program.Scripts.Domains.Missions.Mission> OnClickReceiveAsObservable()
        {
            return _onClickReceiveSubject.AsObservable();
        }

        public void UpdateList(IEnumerable<Program.Scripts.Domains.Missions.Mission> missionList)
        {
            // The property changes before the old forwarding is cleared, so observers of ViewModel
            // see the new list right away.
            _viewModel.Value = new SlideListHViewModel(missionList);
            
            // Subscribeリセット
            _subscription.Clear();

            // 受け取りボタンのタップをイベント通知
            _viewModel.Value.OnClickReceiveAsObservable().Subscribe(a =>
            {
                // Re-emits the clicked mission on the tab-level subject.
                _onClickReceiveSubject.OnNext(a);
            }).AddTo(_subscription);
        }
    }
}
