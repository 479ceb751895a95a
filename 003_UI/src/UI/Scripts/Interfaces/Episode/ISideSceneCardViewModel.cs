/*
 * Pairs a side-story title with its ISlideListSceneCardViewModel.
 */
namespace UI.Scripts.Interfaces.Episode
{
    public interface ISideSceneCardViewModel
    {
        string EpisodeTitle { get; }
        ISlideListSceneCardViewModel ShowSideSceneCard { get; }
    }
}
