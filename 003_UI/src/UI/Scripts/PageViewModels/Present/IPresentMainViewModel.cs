/*
 * Drives the present box screen through three list view models: presents, summon tickets and
 * received history. Unit streams raise an expired popup and popups for character, equipment or
 * item counts. OnClickAllReceive and Reload take those actions, and four click methods answer the
 * sale and enhancement buttons.
 */
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Present;
using UniRx;

namespace UI.Scripts.PageViewModels.Present
{
    public interface IPresentMainViewModel
    {
        IListViewModel<IPresentViewModel> PresentListViewModel { get; }
        IListViewModel<IPresentViewModel> SummonTicketListViewModel { get; }
        IListViewModel<IPresentViewModel> ReceivedHistoryListViewModel { get; }

        IObservable<Unit> OnShowPopupExpiredObservable { get; }

        IObservable<Unit> ShowCharacterEnoughPopup { get; }
        IObservable<Unit> ShowEquipmentEnoughPopup { get; }
        IObservable<Unit> ShowItemEnoughPopup { get; }


        void OnClickAllReceive();
        void Reload();
        void OnClickCharacterSaleButton();
        void OnClickCharacterEnhancementButton();
        void OnClickEquipmentSaleButton();
        void OnClickEquipmentEnhancementButton();
    }
}
