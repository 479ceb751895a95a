/*
 * Immutable holder that pairs a side episode title with its scene-card slide list, for views that
 * show side scene cards.
 */
using UI.Scripts.Interfaces.Episode;

namespace UI.Scripts.PageViewModels.Episode
{
  public class SideSceneCardViewModel : ISideSceneCardViewModel
  {
    public SideSceneCardViewModel(string episodeTitle, ISlideListSceneCardViewModel cardViewModel)
    {
      EpisodeTitle = episodeTitle;
      ShowSideSceneCard = cardViewModel;
    }
    public string EpisodeTitle { get; }
    public ISlideListSceneCardViewModel ShowSideSceneCard { get; }
  }
}
