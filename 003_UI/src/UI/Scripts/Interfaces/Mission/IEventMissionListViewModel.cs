/*
 * Event mission list screen: regular and event navigator view models, a claim-all button and the
 * mission list. Watch yields a stream of this interface type, OnSuccessReceiveAsObservable signals
 * receives as Unit, and CleanUp is the teardown call.
 */
using UI.Scripts.Interfaces.Parts;
using UniRx;

namespace UI.Scripts.Interfaces.Mission
{
    public interface IEventMissionListViewModel
    {
        IMissionNaviCharaViewModel NaviCharaViewModel { get; }
        IEventMissionNaviCharaViewModel EventNaviCharaViewModel { get; }
        IButtonViewModel ClaimAllButton { get; }
        ISlideListHViewModel MissionList { get; }
        
        IObservable<IEventMissionListViewModel> Watch();
        IObservable<Unit> OnSuccessReceiveAsObservable();
        void CleanUp();
    }
}
