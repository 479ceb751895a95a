/*
 * Main quest page. Streams carry the chapter card list, the chapter group picked for quest
 * selection, and Unit signals for returning to chapter select, load end and the start animation.
 * It also exposes the event button, the IsDuringEvent and TransitFromResult flags, back and SP
 * quest handlers, PlayNextStory, ShowNotices and Dispose.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.PageViewModels.Quest;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Quest
{
    public interface IQuestMainViewModel
    {
        IEventButtonViewModel EventButton { get; }
        /// <summary>
        /// The list holds the concrete MainQuestChapterCardViewModel class, not
        /// IMainQuestChapterCardViewModel.
        /// </summary>
        IObservable<List<MainQuestChapterCardViewModel>> ChapterCardViewModelList { get; }
        IObservable<IMainQuestSelectionGroupViewModel> SelectChapter { get; }
        IObservable<UniRx.Unit> BackToChapterSelect { get; }
        IObservable<UniRx.Unit> EndLoadQuest { get; }
        IObservable<UniRx.Unit> ShowStartAnimation { get; }
        bool IsDuringEvent { get; }
        void OnClickBackToBeforeChapterSelectionButton();
        void OnClickSpQuestButton();
        void Dispose();
        bool TransitFromResult { get; }
        void PlayNextStory();
        void ShowNotices();
    }
}
