/*
 * Main character list page. The thumbnails, sort label and owned and max counts come as
 * observables, and the plus button and category plate are fixed sub-view models. The methods
 * handle sort, sort order and the enhance, evolution and break-limit buttons.
 */
using System.Collections.Generic;
using UI.Scripts.UIEnum;
using UniRx;
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.Interfaces.Character
{
    public interface ICharacterListViewModel
    {
        IObservable<List<ICommonCharacterThumbnailViewModel>> CharacterThumbnailList { get; }

        IObservable<string> SortName { get; }

        IObservable<int> HavingCharacterCount { get; }

        IObservable<int> MaxCharacterCount { get; }

        IPlusButtonViewModel PlusButtonViewModel { get; }
        
        ICategoryPlateViewModel CategoryPlateViewModel { get; }

        void OnClickSortButton();

        void OnClickEnchanceButton();

        void OnClickEvolutionButton();

        void OnBreakLimitButton();

        void OnClickSortOrderToggle(SortOrder order);
    }
}
