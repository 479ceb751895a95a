/*
 * Contract for the friend approval page: a count, approval cards, four tab taps to the other
 * friend pages, bulk approve and bulk cancel, and RefreshNotification.
 */
using System.Collections.Generic;

namespace UI.Scripts.Interfaces.Friend.Page
{
    public interface IFriendApprovalViewModel
    {
        int FriendCount { get; }
        List<IFriendListCardFriendApprivalViewModel> FriendListCardFriendApprivalViewModels { get; }

        void OnClickFriendListButton();
        void OnClickFriendSerchButton();
        void OnClickFriendReqestButton();
        void OnClickBlackListButton();

        void OnClickBulkApprovalButton();
        void OnClickBulkCancelButton();

        void RefreshNotification();
    }
}
