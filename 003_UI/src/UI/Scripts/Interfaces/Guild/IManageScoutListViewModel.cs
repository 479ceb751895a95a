/*
 * A scout list for management, shaped like the join-request list. It sorts by FriendSortType, and
 * a bulk cancel goes from a click, through a confirm stream and the popup button, to success or
 * failure streams.
 */
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Guild.GuildMembers;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface IManageScoutListViewModel
    {
        IManagementListDataViewModel ListData { get; }
        IGuildMembers GuildMembers { get; }
        IObservable<Unit> ShowSuccessBulkCancel { get; }
        IObservable<Unit> ShowFailureBulkCancel { get; }
        IReadOnlyReactiveProperty<FriendSortType> SortType { get; }
        IObservable<Unit> ShowConfirmBulkCancel { get; }
        void OnClickBulkCancelButton();
        void OnClickSortButton();
        void OnClickOrderToggle(SortOrder sortOrder);
        void OnClickPopupBulkCancelButton();
        /// <summary>
        /// Takes list data and members together, like the two other management lists.
        /// </summary>
        void UpdateViewModelData(IManagementListDataViewModel viewModel, IGuildMembers guildMembers);
    }
}
