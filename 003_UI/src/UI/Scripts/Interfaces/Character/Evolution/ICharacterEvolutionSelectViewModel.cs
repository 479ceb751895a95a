/*
 * Backs the base-character picker on the evolution page. The thumbnails, sort label and owned and
 * max counts stream in as observables, and the sort, sort-order, enhance and break-limit buttons
 * call back.
 */
using System.Collections.Generic;
using UI.Scripts.UIEnum;
using UI.Scripts.Interfaces.Common;
using UniRx;

namespace UI.Scripts.Interfaces.Character.Evolution
{
    public interface ICharacterEvolutionSelectViewModel
    {
        IObservable<List<ICommonCharacterThumbnailViewModel>> CharacterThumbnailList { get; }

        IObservable<string> SortName { get; }

        IObservable<int> HavingCharacterCount { get; }

        IObservable<int> MaxCharacterCount { get; }

        IPlusButtonViewModel PlusButtonViewModel { get; }
        
        void OnClickSortButton();

        void OnClickEnchanceButton();

        void OnClickBreakLimitButton();

        void OnClickSortOrderToggle(SortOrder order);
    }
}
