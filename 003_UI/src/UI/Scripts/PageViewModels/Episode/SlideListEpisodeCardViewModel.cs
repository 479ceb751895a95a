/*
 * Builds one episode card view model for each main, side or event story, each holding a reference
 * back to this list, and tracks which card is chosen. A click through OnClickThumbnail publishes
 * the newly chosen card unless it matches the current one.
 */
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Episode;
using Program.Scripts.Domains.Episode;
using Program.Scripts.Domains.Episode.Event;
using Program.Scripts.Domains.Episode.Main;
using Program.Scripts.Domains.Episode.Side;
using UniRx;

namespace UI.Scripts.PageViewModels.Episode
{
  public class SlideListEpisodeCardViewModel : ISlideListEpisodeCardViewModel
  {
    /// <summary>
    /// Null when nothing is chosen; cleared by Deselect.
    /// </summary>
    private EpisodeCardViewModel _choiceEpisodeCardViewModel;
    public SlideListEpisodeCardViewModel(List<MainStory> episodeList)
    {
      EpisodeCardViewModelList = episodeList
        .Select(episode => new EpisodeCardViewModel(episode, this))
        .Cast<IEpisodeCardViewModel>()
        .ToList();
    }
    public SlideListEpisodeCardViewModel(List<SideStory> episodeList)
    {
      EpisodeCardViewModelList = episodeList
        .Select(episode => new EpisodeCardViewModel(episode, this))
        .Cast<IEpisodeCardViewModel>()
        .ToList();
    }
    public SlideListEpisodeCardViewModel(List<EventStory> episodeList)
    {
      EpisodeCardViewModelList = episodeList
        .Select(episode => new EpisodeCardViewModel(episode, this))
        .Cast<IEpisodeCardViewModel>()
        .ToList();
    }
    public List<IEpisodeCardViewModel> EpisodeCardViewModelList { get; }

    private readonly Subject<EpisodeCardViewModel> _selectedEpisodeCardViewModelSubject = new Subject<EpisodeCardViewModel>();
    public IObservable<EpisodeCardViewModel> SelectedEpisodeCardViewModelObservable =>
      _selectedEpisodeCardViewModelSubject;

    public bool OnClickThumbnail(EpisodeCardViewModel viewModel)
    {
      // A card with the same type and chapter counts as the same card, so clicking it again
      // returns false and emits nothing. Example: with main chapter 2 chosen, a click on chapter 2
      // returns false, while a click on chapter 3 returns true.
      if (_choiceEpisodeCardViewModel != null
          && _choiceEpisodeCardViewModel.EpisodeType == viewModel.EpisodeType
          && _choiceEpisodeCardViewModel.ChapterNumber == viewModel.ChapterNumber)
      {
        return false;
      }

      // Deselect runs before the emit, resetting every thumbnail and the choice; the choice is
      // then set to the new card.
      Deselect();
      _selectedEpisodeCardViewModelSubject.OnNext(viewModel);
      _choiceEpisodeCardViewModel = viewModel;
      return true;
    }
    /// <summary>
    /// Emits nothing, so subscribers are not told that the choice was cleared.
    /// </summary>
    public void Deselect()
    {
      foreach (var cardViewModel in EpisodeCardViewModelList)
      {
        cardViewModel.DeselectThumbnail();
      }

      _choiceEpisodeCardViewModel = null;
    }
  }
}
