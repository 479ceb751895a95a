/*
 * Immutable holder that pairs a main chapter's number and title with that chapter's scene-card
 * slide list; the reading page publishes one each time a main episode card is selected.
 */
using UI.Scripts.Interfaces.Episode;

namespace UI.Scripts.PageViewModels.Episode
{
  public class MainSceneCardViewModel : IMainSceneCardViewModel
  {
    public MainSceneCardViewModel(
      int chapterNumber,
      string chapterTitle,
      ISlideListSceneCardViewModel showViewModel)
    {
      ChapterNumber = chapterNumber;
      ChapterTitle = chapterTitle;
      ShowMainSceneCard = showViewModel;
    }

    public int ChapterNumber { get; }
    public string ChapterTitle { get; }
    public ISlideListSceneCardViewModel ShowMainSceneCard { get; }
  }
}
