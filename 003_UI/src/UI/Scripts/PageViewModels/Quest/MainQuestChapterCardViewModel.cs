/*
 * Exposes one chapter as a card on the main quest list, reading the complete, cleared and new
 * flags from the chapter on each access. A click pushes the chapter into the subject the creator
 * passed in. OnClick exposes that same subject, so cards sharing it all see every card's clicks.
 */
using Program.Scripts.Domains.World.Chapter;
using UI.Scripts.Interfaces.Quest;
using UniRx;

namespace UI.Scripts.PageViewModels.Quest
{
    public class MainQuestChapterCardViewModel : IMainQuestChapterCardViewModel
    {
        private readonly ListableChapter _chapter;
        private readonly Subject<ListableChapter> _onClick;

        public MainQuestChapterCardViewModel(ListableChapter listableChapter
            , Subject<ListableChapter> updateSubject)
        {
            _onClick = updateSubject;
            _chapter = listableChapter;
        }

        public string ResourceId => _chapter.CardResourceId;
        public int ChapterNumber => _chapter.Number;
        public string ChapterTitle => _chapter.Title;
        /// <summary>
        /// The Complete flags come from the chapter's Rate, while the Cleared flags below come from
        /// the chapter itself.
        /// </summary>
        public bool ShowEasyComplete => _chapter.Rate.IsEasyCleard;
        public bool ShowNormalComplete => _chapter.Rate.IsNormalCleard;
        public bool ShowHardComplete => _chapter.Rate.IsHardCleard;
        public bool ShowEasyCleared => _chapter.IsEasyCleared;
        public bool ShowNormalCleared => _chapter.IsNormalCleared;
        public bool ShowHardCleared => _chapter.IsHardCleared;
        public bool ShowNew => _chapter.IsNew;
        public bool ShowCleared => _chapter.IsAllClear;
        public IObservable<ListableChapter> OnClick => _onClick;

        public void OnClickCard()
        {
            _onClick.OnNext(_chapter);
        }
    }
}
