/*
 * Holds the episode card list, an observable of the selected card typed to the concrete
 * EpisodeCardViewModel, and a Deselect call.
 */
using System.Collections.Generic;
using UniRx;

namespace UI.Scripts.Interfaces.Episode
{
    // EpisodeCardを保持するInterface
    public interface ISlideListEpisodeCardViewModel
    {
        List<IEpisodeCardViewModel> EpisodeCardViewModelList { get; }
        IObservable<PageViewModels.Episode.EpisodeCardViewModel> SelectedEpisodeCardViewModelObservable {  get; }
        // サムネイルを選択されていないものにする
        void Deselect();
    }
}
