/*
 * Contract for a quest page within a limited-quest event: background, chapter title, key and
 * currency items, BGM id, page-enter hook and a card list.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Parts;
using UniRx;

namespace UI.Scripts.Interfaces.EventLimitedQuest
{
    public interface ILimitedQuestQuestPageViewModel
    {
        IImageViewModel Background { get; }
        /// <summary>
        /// The element type is the shared ICardViewModel, so a consumer must check each card's
        /// runtime type to reach its specific members.
        /// </summary>
        List<ICardViewModel> Cards { get; } // ILockableStoryCardViewModel or ILimitedQuestCardViewModel
        IItemViewModel CurrencyItem { get; }
        IItemViewModel KeyItem { get; }
        IChapterTitleViewModel ChapterTitle { get; }
        IPageEnterViewModel OnPageEnter { get; }

        string BgmResourceID { get; }

        IObservable<ILimitedQuestQuestPageViewModel> Watch();
    }
}
