/*
 * Pairs a main-story chapter number and title with its scene card list.
 */
namespace UI.Scripts.Interfaces.Episode
{
    public interface IMainSceneCardViewModel
    {
        int ChapterNumber { get; }
        string ChapterTitle { get; }
        ISlideListSceneCardViewModel ShowMainSceneCard { get; }
    }
}
