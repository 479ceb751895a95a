/*
 * Card for a search result: friend information, a request state, and taps to send or cancel a
 * request and to approve or cancel an approval.
 */
using UI.Scripts.Parts;
using UniRx;

namespace UI.Scripts.Interfaces.Friend
{
    public interface IFriendListCardFriendSearchViewModel
    {
        IFriendInformationViewModel FriendInformationViewModel { get; }
        /// <summary>
        /// IReactiveProperty rather than read-only, so consumers can also set the state.
        /// </summary>
        IReactiveProperty<FriendListCardFriendSearchState> State { get; }
        void OnClickFriendRequestButton();
        void OnClickCancelFriendRequestButton();
        void OnClickFriendApproveButton();
        void OnClickCancelFriendApproveButton();
    }
}
