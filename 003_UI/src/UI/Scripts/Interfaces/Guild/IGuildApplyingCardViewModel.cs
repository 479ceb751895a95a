/*
 * Per-card guild application contract: card data, a cancel tap and a popup cancel tap, and Unit
 * streams for the confirm, success, entry-missing and failure popups. It also has failure and
 * success close taps and an UpdateObservable.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface IGuildApplyingCardViewModel
    {
        IGuildCardDataViewModel CardData { get; }
        void OnClickApplicationCancelButton();
        IObservable<Unit> ShowConfirmCancelApplicationPopup { get; }

        void OnClickCancelPopupButton();
        IObservable<Unit> ShowSuccessPopup { get; }
        IObservable<Unit> ShowEntryDoesNotExistPopup { get; }
        IObservable<Unit> ShowFailurePopup { get; }
        void OnClickFaiurePopupButton();
        IObservable<Unit> UpdateObservable { get; }
        void OnClickCloseButtonOfSuccessPopup();
    }
}
