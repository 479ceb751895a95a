/*
 * Holds a list of ISceneCardViewModel and an EpisodeInfomation observable for the end-of-reading
 * event.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Episode;
using UniRx;

namespace UI.Scripts.Interfaces.Episode
{
    public interface ISlideListSceneCardViewModel
    {
        List<ISceneCardViewModel> SceneCardViewModelList { get; }
        IObservable<EpisodeInfomation> ShowEndEpisodeReadingObservable { get; }
    }
}
