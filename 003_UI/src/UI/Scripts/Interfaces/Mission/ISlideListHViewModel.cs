/*
 * Mission card list. Its receive stream emits the domain Mission by full name, because a bare
 * Mission here resolves to this namespace.
 */
using System.Collections.Generic;
using UniRx;

namespace UI.Scripts.Interfaces.Mission
{
    public interface ISlideListHViewModel
    {
        List<IMissionListCardViewModel> MissionListCardViewModels { get; }

        IObservable<Program.Scripts.Domains.Missions.Mission> OnClickReceiveAsObservable();
    }
}
