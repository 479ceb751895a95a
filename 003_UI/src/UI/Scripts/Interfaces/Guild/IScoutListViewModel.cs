/*
 * A list of received scouts. A bulk reject confirms through a stream, runs on the popup button,
 * and reports through success or failure streams.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface IScoutListViewModel
    {
        ISlideListGuildViewModel SlideList { get; }
        void OnClickBulkRejectButton();
        /// <summary> 受けた際、省いたスカウトリストを表示する </summary>
        void RefreshListsAndNoticeIcon();
        /// <summary>
        /// Confirm step between OnClickBulkRejectButton and OnClickPopupBulkRejectButton.
        /// </summary>
        IObservable<Unit> ShowConfirmBulkReject { get; }
        void OnClickPopupBulkRejectButton();
        IObservable<Unit> ShowBulkReject { get; }
        IObservable<Unit> ShowBulkRejectFail { get; }
    }
}
