/*
 * Card for an incoming friend request: approve and cancel taps, friend information, and a writable
 * BoolReactiveProperty that consumers can also set.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Friend
{
    public interface IFriendListCardFriendApprivalViewModel
    {
        void OnClickApproveButton();
        void OnClickCancelButton();

        BoolReactiveProperty IsApproveButton { get; }
        IFriendInformationViewModel FriendInformation { get; }
    }
}
