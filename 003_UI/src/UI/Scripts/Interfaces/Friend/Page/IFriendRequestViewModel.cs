/*
 * Contract for the sent-request page: a count, request cards, tab taps and a bulk cancel. It also
 * exposes an observable of FriendApplicant lists named for request cancellation.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Friend.FriendApplicant;
using UniRx;

namespace UI.Scripts.Interfaces.Friend.Page
{
    public interface IFriendRequestViewModel
    {
        int FriendCount { get; }
        IObservable<List<FriendApplicant>> OnCancelFriendRequestAsObservable();
        List<IFriendListCardFriendRequestViewModel> FriendRequestList { get; }

        void OnClickFriendMainButton();
        void OnClickFriendSearchButton();
        void OnClickFriendApprovalButton();
        void OnClickBlackListButton();

        void OnClickBulkCancelButton();
    }
}
