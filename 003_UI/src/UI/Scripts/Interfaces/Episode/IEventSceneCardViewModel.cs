/*
 * Pairs an event episode title with its ISlideListSceneCardViewModel.
 */
namespace UI.Scripts.Interfaces.Episode
{
    public interface IEventSceneCardViewModel
    {
        string EpisodeTitle { get; }
        ISlideListSceneCardViewModel ShowEventSceneCard { get; }
    }
}
