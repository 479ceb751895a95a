/*
 * Contract for the list of guild applications. It has a slide list and separate taps for the bulk
 * cancel button and the popup's bulk cancel button. Unit streams drive the confirm, success,
 * failure and entry-missing popups, and there are close handlers for success and failure plus a
 * transition to the user's guild.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface IApplyingListViewModel
    {
        ISlideListGuildViewModel SlideListGuildViewModel { get; }
        void OnClickBulkCancelButton();
        IObservable<Unit> ShowConfirmBulkCancel { get; }
        void OnClickPopupBulkCancelButton();
        IObservable<Unit> ShowSuccessBulkCancel { get; }
        IObservable<Unit> ShowFailureBulkCancel { get; }
        IObservable<Unit> ShowEntryDoesNotExistBulkCancel { get; }
        void TransitToMyGuild();
        void OnClickCloseButtonOfSuccessBulkCancel();
        void OnClickCloseButtonOfFailureBulkCancel();
    }
}
