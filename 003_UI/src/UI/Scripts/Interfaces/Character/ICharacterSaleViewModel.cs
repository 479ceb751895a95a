/*
 * Character sale page. The sub-currency and gold yield, owned and max counts, sort label,
 * selectable thumbnails and a second thumbnail list for confirmation all come as observables.
 * SelectAnyCharacter streams a bool. The methods cover sort, reset, determination, cancel and the
 * sale itself.
 */
using System.Collections.Generic;
using UI.Scripts.UIEnum;
using UniRx;
using UI.Scripts.Interfaces.Common;
namespace UI.Scripts.Interfaces.Character
{
    public interface ICharacterSaleViewModel
    {
        IObservable<int> AcquiredSubCurrencyAmount { get; }

        IObservable<int> AcquiredGoldAmount { get; }

        IObservable<int> HasCharacterCount { get; }

        IObservable<int> MaxCharacterCount { get; }

        IObservable<string> SortName { get; }

        IObservable<List<ICommonCharacterThumbnailViewModel>> CharacterThumbnailList { get; }

        IObservable<List<ICommonCharacterThumbnailViewModel>> SaleConfirmThumbnailList { get; }

        IPlusButtonViewModel PlusButtonViewModel { get; }
        
        ICategoryPlateViewModel CategoryPlateViewModel { get; }

        void OnClickSortButton();

        void OnClickSortOrderToggle(SortOrder order);

        IObservable<bool> SelectAnyCharacter { get; }

        void OnClickResetButton();

        void OnClickDetermination();

        void OnClickCancelButton();

        void OnClickSaleButton();
    }
}
