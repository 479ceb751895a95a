/*
 * Immutable holder that pairs an event episode title with its scene-card slide list; the reading
 * page publishes one when an event card is selected.
 */
using UI.Scripts.Interfaces.Episode;

namespace UI.Scripts.PageViewModels.Episode
{
  public class EventSceneCardViewModel : IEventSceneCardViewModel
  {
    public EventSceneCardViewModel(string title, ISlideListSceneCardViewModel showEventSceneCard)
    {
      EpisodeTitle = title;
      ShowEventSceneCard = showEventSceneCard;
    }
    public string EpisodeTitle { get; }
    public ISlideListSceneCardViewModel ShowEventSceneCard { get; }

    
  }
}
