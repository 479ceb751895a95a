/*
 * Presents a received gacha result. It builds one thumbnail entry per result, in the order
 * received. It opens the reading page for the first newly released episode. Retries are handed
 * back to the gacha visual view model, which reruns its purchase checks in retry mode.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Episode;
using Program.Scripts.Domains.Gacha;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.PageTransitions.Episode;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Gacha
{
    public class GachaResultViewModel : IGachaResultViewModel
    {
        private readonly ReceivedGachaResult _gachaResult;
        private readonly IGachaVisualViewModel _gachaVisualViewModel;
        private readonly Subject<Unit> _showReleaseCharacterEpisodePopupSubject = new Subject<Unit>();

        public GachaResultViewModel(ReceivedGachaResult receivedGachaResultList, IGachaVisualViewModel gachaVisualViewModel)
        {
            _gachaResult = receivedGachaResultList;
            _gachaVisualViewModel = gachaVisualViewModel;
            // Built once in the constructor; the entries keep the same order as GachaResults.
            GachaResultThumbnailIndicationViewModels = receivedGachaResultList.GachaResults
                .Select(result => new GachaResultThumbnailIndicationViewModel(result))
                .Cast<IGachaResultThumbnailIndicationViewModel>()
                .ToList();
        }

        public IObservable<Unit> ShowReleaseCharacterEpisodePopup => _showReleaseCharacterEpisodePopupSubject;

        public GachaTimesType GachaTimesType => _gachaResult.GachaTimesType;

        public ReceivedGachaResult ReceivedGachaResultList => _gachaResult;

        public List<IGachaResultThumbnailIndicationViewModel> GachaResultThumbnailIndicationViewModels { get; private set; }

        public void OnClickEpisode()
        {
            var episodeTransition      = PageRouter.Instance.GetTransition<EpisodeReadingTransition>();
            // Expects at least one new episode; the group ID of the first entry picks what is
            // read.
            var readingEpisodeID = _gachaResult.NewEpisodes[0].GroupID;
            episodeTransition.Bind(readingEpisodeID);
            TransitionController.Instance.Transition(episodeTransition);
        }

        /// <summary>
        /// Asks the visual view model on each access, so the answer follows the gacha last chosen
        /// there.
        /// </summary>
        public bool RetryButtonEnable => _gachaVisualViewModel.IsRetryButtonEnable();
        public void OnClickRetryButton()
        {
            // Passes this result's times type, so a retry repeats the same kind of draw that
            // produced this result.
            _gachaVisualViewModel.OnRetryToBuyCurrentGachaGroup(GachaTimesType);
        }
        
        
    }
}
