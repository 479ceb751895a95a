/*
 * Builds one scene card view model per episode information entry, in list order, and funnels every
 * card's reading-popup request into a single stream that the page subscribes to once.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Episode;
using UI.Scripts.Interfaces.Episode;
using UniRx;

namespace UI.Scripts.PageViewModels.Episode
{
    public class SlideListSceneCardViewModel : ISlideListSceneCardViewModel
    {
        readonly List<ISceneCardViewModel> _sceneCardViewModelList;
        readonly Subject<EpisodeInfomation> _showEndEpisodeReadingSubject;

        public SlideListSceneCardViewModel(List<EpisodeInfomation> infomationList)
        {
            _showEndEpisodeReadingSubject = new Subject<EpisodeInfomation>();
            _sceneCardViewModelList = new List<ISceneCardViewModel>(infomationList.Select(infomation => new SceneCardViewModel(infomation)).Cast<ISceneCardViewModel>());
            var popupCardEvent = Observable.Merge(_sceneCardViewModelList.Select(x => x.ShowReadingEpisodePopupObservable));
            // Only OnNext is forwarded, so completion or errors of the card streams never reach
            // subscribers; with an empty list nothing is ever emitted.
            popupCardEvent.Subscribe(_showEndEpisodeReadingSubject.OnNext);
        }

        public List<ISceneCardViewModel> SceneCardViewModelList
        {
            get { return _sceneCardViewModelList; }
        }

        public IObservable<EpisodeInfomation> ShowEndEpisodeReadingObservable
        {
            get { return _showEndEpisodeReadingSubject; }
        }
    }
}
