/*
 * A join-request list for management. It wraps the list data and the guild members, and sorts by
 * FriendSortType. A bulk rejection asks for confirmation through a stream, runs on the popup
 * button, and reports success or failure through streams.
 */
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Guild.GuildMembers;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface IManageJoinRequestListViewModel
    {
        IManagementListDataViewModel ListData { get; }
        IGuildMembers GuildMembers { get; }
        IObservable<Unit> ShowSuccessBulkReject { get; }
        IObservable<Unit> ShowFailureBulkReject { get; }
        /// <summary>
        /// A FriendSortType, the same kind the scout list uses and the member list does not.
        /// </summary>
        IReadOnlyReactiveProperty<FriendSortType> SortType { get; }
        /// <summary> 承認一括拒否ボタン押下 </summary>
        void OnClickBulkRejectionButton();
        /// <summary>
        /// Confirm step between OnClickBulkRejectionButton and OnClickPopupBulkRejectButton.
        /// </summary>
        IObservable<Unit> ShowConfirmBulkReject { get; }
        /// <summary> 並べ替えボタン押下 </summary>
        void OnClickSortButton();
        /// <summary> ポップアップ「一括拒否する」ボタン押下 </summary>
        void OnClickPopupBulkRejectButton();
        /// <summary> 並び順変更 </summary>
        void OnClickOrderToggle(SortOrder sortOrder);
        /// <summary>  最新のデータに更新し、ビューモデル側で表示を更新させる </summary>
        void UpdateViewModelData(IManagementListDataViewModel viewModel, IGuildMembers guildMembers);
    }
}
