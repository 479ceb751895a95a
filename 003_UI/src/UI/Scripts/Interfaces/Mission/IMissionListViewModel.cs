/*
 * Mission list screen with daily, weekly and beginner lists and the navigator. Each list is a
 * read-only reactive property, so a whole list can be replaced and observers see the new one.
 */
using Program.Scripts.Domains.Reward;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.PageViewModels.Mission;
using UniRx;

namespace UI.Scripts.Interfaces.Mission
{
    public interface IMissionListViewModel
    {
        IReadOnlyReactiveProperty<ISlideListHViewModel> DailyMissionList { get; }

        IReadOnlyReactiveProperty<ISlideListHViewModel> WeeklyMissionList { get; }

        IReadOnlyReactiveProperty<ISlideListHViewModel> BeginnerMissionList { get; }

        IMissionNaviCharaViewModel NaviCharaViewModel { get; }

        /// <summary>
        /// Takes the one list, of the three above, that the receive-all click applies to.
        /// </summary>
        void OnClickAllReceive(ISlideListHViewModel viewModel);

        IObservable<Unit> OnSuccessReceiveAsObservable();
    }
}
