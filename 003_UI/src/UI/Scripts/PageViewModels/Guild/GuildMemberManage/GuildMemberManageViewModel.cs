/*
 * Groups the three parts of the guild member management screen, which are the member list, the
 * scout list and the join request list, all passed in through the constructor. The join request
 * list comes in as its concrete type but is exposed only through its interface.
 */
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageViewModels.Guild.GuildMemberManage.JoinRequestList;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage
{
    public class GuildMemberManageViewModel : IGuildMemberManageViewModel
    {
        public GuildMemberManageViewModel(
            IManageMemberListViewModel manageMemberListViewModel, IManageScoutListViewModel scoutList,
            ManageJoinRequestListViewModel manageJoinRequestListViewModel)
        {
            ManageMemberListViewModel = manageMemberListViewModel;
            ScoutList = scoutList;
            JoinRequestList = manageJoinRequestListViewModel;
        }

        public IManageMemberListViewModel ManageMemberListViewModel { get; }
        public IManageJoinRequestListViewModel JoinRequestList { get; }
        public IManageScoutListViewModel ScoutList { get; }
    }
}
