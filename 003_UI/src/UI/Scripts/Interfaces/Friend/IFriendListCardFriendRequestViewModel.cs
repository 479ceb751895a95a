/*
 * Card for a sent friend request: friend information and a cancel tap.
 */
namespace UI.Scripts.Interfaces.Friend
{
    public interface IFriendListCardFriendRequestViewModel
    {
        void OnClickCancelFriendRequestButton();
        IFriendInformationViewModel FriendInformation { get; }
    }
}
