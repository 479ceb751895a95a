/*
 * Groups the four friend card kinds behind one interface: approval, main, request and search, with
 * one property per kind.
 */
namespace UI.Scripts.Interfaces.Friend.SubPage
{
    public interface IFriendListCardFriendViewModel
    {
        IFriendListCardFriendApprivalViewModel FriendListCardFriendApprivalViewModel { get; }
        IFriendListCardFriendMainViewModel FriendListCardFriendMainViewModel { get; }
        IFriendListCardFriendRequestViewModel FriendListCardFriendRequestViewModel { get; }
        IFriendListCardFriendSearchViewModel FriendListCardFriendSearchViewModel { get; }
    }
}
