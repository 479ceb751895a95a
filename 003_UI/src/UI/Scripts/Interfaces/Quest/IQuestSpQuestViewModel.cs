/*
 * Special quest page: a plain list of type cards, a stream of selected chapter groups, and back
 * and load-end signals. It also exposes the event button and IsDuringEvent flag, a main quest
 * button, and a DirectTransitionToChapter flag.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Quest
{
    public interface IQuestSpQuestViewModel
    {
        IEventButtonViewModel EventButton { get; }
        List<ISpecialQuestTypeCardViewModel> ChapterCardViewModelList { get; }
        IObservable<ISpecialQuestSelectionGroupViewModel> ChapterSelect { get; }
        IObservable<UniRx.Unit> BackToChapterSelect { get; }
        IObservable<UniRx.Unit> EndLoadQuest { get; }
        bool IsDuringEvent { get; }
        void OnClickMainQuestButton();
        bool DirectTransitionToChapter { get; }
    }
}
