/*
 * A member list for management. It sorts by SortGuildType, while the join-request and scout lists
 * use FriendSortType.
 */
using Program.Scripts.Domains.Guild.GuildMembers;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Guild;
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface IManageMemberListViewModel
    {
        IManagementListDataViewModel ManagementListDataViewModel { get; }
        IGuildMembers GuildMembers { get; }
        IReadOnlyReactiveProperty<SortGuildType> SortType { get; }
        void OnClickSortButton();
        void OnClickSortOrderToggle(SortOrder sortOrder);
        /// <summary>
        /// Takes list data and members together, like the two other management lists.
        /// </summary>
        void UpdateViewModelData(IManagementListDataViewModel viewModel, IGuildMembers guildMembers);
    }
}
