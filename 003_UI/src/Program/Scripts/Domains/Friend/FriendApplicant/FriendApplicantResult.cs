using System.Collections.Generic;

namespace Program.Scripts.Domains.Friend.FriendApplicant
{
    /// <summary>
    /// Friend requests both ways: those the user has sent and those waiting for the user's answer.
    /// </summary>
    public class FriendApplicantResult
    {
        public FriendApplicantResult(List<FriendApplicant> requestFriendList, List<FriendApplicant> approvalPendingList, int friendCount)
        {
            RequestFriendList = requestFriendList;
            ApprovalPendingList = approvalPendingList;
            FriendCount = friendCount;
        }

        public List<FriendApplicant> RequestFriendList { get; private set; }

        public List<FriendApplicant> ApprovalPendingList { get; private set; }

        public int FriendCount { get; private set; }
    }
}
