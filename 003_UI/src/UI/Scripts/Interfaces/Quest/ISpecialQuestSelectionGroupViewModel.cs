/*
 * Special quest group for one chapter: a stream of card lists, a background resource ID and the
 * chapter type. It has a back click and OnChangeDifficurity, which takes the new difficulty.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.World.Chapter;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Quest
{
    public interface ISpecialQuestSelectionGroupViewModel
    {
        Chapter Chapter { get; }
        IObservable<List<ISpecialQuestCardViewModel>> SelectQuestList { get; }
        string BgResourceID { get; }
        SpecialQuestChapterType ChapterType { get; }
        void OnBackButtonClick();
        void OnChangeDifficurity(Difficulity difficulity);
    }
}
