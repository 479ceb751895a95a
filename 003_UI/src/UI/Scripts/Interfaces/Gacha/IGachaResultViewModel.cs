/*
 * Contract for the gacha result screen: draw type, the received result, thumbnail view models, an
 * episode tap with a Unit stream for the character-episode popup, and a retry button with its
 * enable flag.
 */
using System.Collections.Generic;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Gacha
{
    public interface IGachaResultViewModel
    {
        IObservable<Unit> ShowReleaseCharacterEpisodePopup { get; }
        GachaTimesType GachaTimesType { get; }
        /// <summary>
        /// Despite List in its name, the type is a single ReceivedGachaResult.
        /// </summary>
        Program.Scripts.Domains.Gacha.ReceivedGachaResult ReceivedGachaResultList { get; }
        List<IGachaResultThumbnailIndicationViewModel> GachaResultThumbnailIndicationViewModels { get; }
        void OnClickEpisode();
        bool RetryButtonEnable { get; }
        void OnClickRetryButton();
    }
}
