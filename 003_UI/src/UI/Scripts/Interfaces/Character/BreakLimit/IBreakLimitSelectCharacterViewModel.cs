/*
 * Backs the break-limit character picker. The thumbnail list, sort label and owned and max counts
 * arrive as observables, and the sort, sort-order, enhance and evolution buttons call back into
 * the implementer.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Character.BreakLimit
{
    public interface IBreakLimitSelectCharacterViewModel
    {
        IObservable<List<ICommonCharacterThumbnailViewModel>> CharacterThumbnailList { get; }

        IObservable<string> SortName { get; }

        IObservable<int> CurrentCharacterCount { get; }

        IObservable<int> MaxCharacterCount { get; }

        IPlusButtonViewModel PlusButtonViewModel { get; }

        void OnClickSortButton();

        void OnClickEnhanceButton();

        void OnClickEvolutionButton();

        void OnClickSortOrderToggle(SortOrder order);
    }
}
