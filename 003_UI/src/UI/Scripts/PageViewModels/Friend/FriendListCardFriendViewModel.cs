/*
 * Bundles up to four sub-view-models for a friend list card: approval, main, request and search.
 * It only stores whatever the caller passes in and exposes each one read-only.
 */
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Friend.FriendApplicant;
using UI.Scripts.Interfaces.Friend;
using UI.Scripts.Interfaces.Friend.SubPage;
using UniRx;

namespace UI.Scripts.PageViewModels.Friend
{
    public class FriendListCardFriendViewModel : IFriendListCardFriendViewModel
    {
        public IFriendListCardFriendApprivalViewModel FriendListCardFriendApprivalViewModel { get; }
        public IFriendListCardFriendMainViewModel FriendListCardFriendMainViewModel { get; }
        public IFriendListCardFriendRequestViewModel FriendListCardFriendRequestViewModel { get; }
        public IFriendListCardFriendSearchViewModel FriendListCardFriendSearchViewModel { get; }

        /// <summary>
        /// Every parameter defaults to null, so any sub-view-model the caller leaves out stays null
        /// on the matching property for the life of the object.
        /// </summary>
        public FriendListCardFriendViewModel(IFriendListCardFriendApprivalViewModel friendListCardFriendApprivalViewModel = null, IFriendListCardFriendMainViewModel friendListCardFriendMainViewModel = null, IFriendListCardFriendRequestViewModel friendListCardFriendRequestViewModel = null, IFriendListCardFriendSearchViewModel friendListCardFriendSearchViewModel = null)
        {
            FriendListCardFriendApprivalViewModel = friendListCardFriendApprivalViewModel;
            FriendListCardFriendMainViewModel = friendListCardFriendMainViewModel;
            FriendListCardFriendRequestViewModel = friendListCardFriendRequestViewModel;
            FriendListCardFriendSearchViewModel = friendListCardFriendSearchViewModel;
        }
    }
}
