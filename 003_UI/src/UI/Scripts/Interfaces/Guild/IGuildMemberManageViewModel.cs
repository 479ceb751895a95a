/*
 * Groups the three management lists: members, join requests and scouts.
 */
namespace UI.Scripts.Interfaces.Guild
{
    public interface IGuildMemberManageViewModel
    {
        IManageMemberListViewModel ManageMemberListViewModel { get; }
        IManageJoinRequestListViewModel JoinRequestList { get; }
        IManageScoutListViewModel ScoutList { get; }
    }
}
