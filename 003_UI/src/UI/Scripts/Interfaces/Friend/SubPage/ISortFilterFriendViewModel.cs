/*
 * Receives the FriendSortType chosen in a friend sort and filter view.
 */
using Program.Scripts.Domains.Friend;

namespace UI.Scripts.Interfaces.Friend.SubPage
{
    public interface ISortFilterFriendViewModel
    {
        void OnClickChangeButton(FriendSortType getSortType);
    }
}
