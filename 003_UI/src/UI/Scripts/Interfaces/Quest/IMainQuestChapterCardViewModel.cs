/*
 * Main quest chapter card: image, number and title. It has separate complete and cleared badges
 * for easy, normal and hard, a new badge, an overall cleared badge, and a click handler.
 */
namespace UI.Scripts.Interfaces.Quest
{
    public interface IMainQuestChapterCardViewModel
    {
        string ResourceId { get; }
        int ChapterNumber { get; }
        string ChapterTitle { get; }
        bool ShowEasyComplete { get; }
        bool ShowNormalComplete { get; }
        bool ShowHardComplete { get; }
        bool ShowEasyCleared { get; }
        bool ShowNormalCleared { get; }
        bool ShowHardCleared { get; }
        bool ShowNew { get; }
        bool ShowCleared { get; }
        void OnClickCard();
    }
}
