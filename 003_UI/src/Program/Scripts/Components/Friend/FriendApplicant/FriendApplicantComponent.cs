/*
 * Keeps friend-request state for screens: the list of sent requests, the list of requests awaiting
 * approval, and ID arrays derived from those lists. The Get methods load lists through the context
 * and refresh the matching caches. PostApproval and the Delete methods send commands; on success
 * they remove the affected entries locally and return the cached list, and on failure they return
 * null. Limits come from FRIEND_REQUEST_MAX_COUNT and FriendComponent.MAX_FRIEND_COUNT, and error
 * state is read through from the command. Until a Get method has emitted, the ID arrays are null.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Friend.FriendApplicant;
using UniRx;
using System.Linq;

namespace Program.Scripts.Components.Friend.FriendApplicant
{
    public class FriendApplicantComponent
    {
        private static FriendApplicantComponent _instance;

        /// <summary>
        /// フレンド申請最大人数
        /// </summary>
        public const int FRIEND_REQUEST_MAX_COUNT = 30;

        private IFriendApplicantContext _context;
        private IFriendApplicantCommand _command;

        /// <summary>
        /// IDs of sent requests, taken from the TargetUserId of each entry in the applicant list,
        /// in the list's order.
        /// </summary>
        private int[] _applicantRequestIDs;
        /// <summary>
        /// TargetUserId of each pending approval, rebuilt whenever the approval list changes so it
        /// stays parallel to that list.
        /// </summary>
        private int[] _approvalRequestIDs;
        /// <summary>
        /// GameUser IDs of the pending approvals, aligned by index with the approval request IDs.
        /// </summary>
        private int[] _approvalGameUserIDs;
        private List<Domains.Friend.FriendApplicant.FriendApplicant> _appricantList;
        private List<Domains.Friend.FriendApplicant.FriendApplicant> _approvalList;

        private FriendApplicantComponent(IFriendApplicantContext context, IFriendApplicantCommand command)
        {
            // The lists start empty, but the ID arrays stay null until a load. Because of this,
            // DeleteApplicants needs GetApplicantList or GetFriendApplicantResult to have emitted
            // first, since it copies the applicant ID array.
            _appricantList = new List<Domains.Friend.FriendApplicant.FriendApplicant>();
            _approvalList = new List<Domains.Friend.FriendApplicant.FriendApplicant>();
            _context = context;
            _command = command;
        }

        public static FriendApplicantComponent GetInstance()
        {
            if (_instance == null)
            {
                _instance = new FriendApplicantComponent(
                    FriendApplicantContext.GetInstance(),
                    FriendApplicantCommand.GetInstance());
            }
            return _instance;
        }

        /// <summary>
        /// Both values are read live from the command object, so they reflect whatever state it
        /// holds at the moment of reading.
        /// </summary>
        public bool IsError { get { return _command.IsError; } }
        public int ErrorCode { get { return _command.ErrorCode; } }

        public int[] ApplicantFriendRequestIDs { get { return _applicantRequestIDs; } }
        public int FriendCount { get { return _context.FriendCount; } }
        public IReactiveProperty<int> SendindFriendRequestCount { get { return _context.SendindFriendRequestCount; } }


        /// <summary>
        /// 申請・承認リストをとる
        /// </summary>
        public IObservable<FriendApplicantResult> GetFriendApplicantResult()
        {
            // Replaces both caches at once from one result, so applicant and approval data come
            // from the same response.
            return _context
                .GetFriendApplicantResult()
                .Do(result =>
                    {
                        _appricantList = result.RequestFriendList;
                        _applicantRequestIDs = result.RequestFriendList.Select(x => x.TargetUserId.Value).ToArray();
                        _approvalList = result.ApprovalPendingList;
                        _approvalRequestIDs = result.ApprovalPendingList.Select(x => x.TargetUserId.Value).ToArray();
                        _approvalGameUserIDs = result.ApprovalPendingList.Select(x => x.GameUser.ID.Value).ToArray();

                    });
        }

        /// <summary>
        /// 申請リストをとる
        /// </summary>
        public IObservable<List<Domains.Friend.FriendApplicant.FriendApplicant>> GetApplicantList()
        {
            return _context
                .GetApplicantList()
                .Do(list => 
                    {
                        _appricantList = list;
                        _applicantRequestIDs = list.Select(x => x.TargetUserId.Value).ToArray();
                    });
        }

        /// <summary>
        /// 承認リストをとる
        /// </summary>
        public IObservable<List<Domains.Friend.FriendApplicant.FriendApplicant>> GetApprovalList()
        {
            return _context
                .GetApprovalList()
                .Do(list =>
                    {
                        _approvalList = list;
                        _approvalRequestIDs = list.Select(x => x.TargetUserId.Value).ToArray();
                        _approvalGameUserIDs = list.Select(x => x.GameUser.ID.Value).ToArray();
                    });
        }

        /// <summary>
        /// フレンド申請する
        /// </summary>
        public IObservable<bool> PostApplicant(int gameUserID)
        {
            return _command.PostApplicant(gameUserID);
        }

        /// <summary>
        /// 承認する
        /// </summary>
        public IObservable<List<Domains.Friend.FriendApplicant.FriendApplicant>> PostApproval(int[] gameUserIDs, int[] friendIDs)
        {
            // gameUserIDs go only to the command; the local list is trimmed by matching friendIDs
            // against TargetUserId.
            return _command.PostApproval(gameUserIDs, friendIDs)
                .Select(isSuccess =>
                {
                    if (isSuccess)
                    {
                        RemoveApprovalList(friendIDs);
                        return _approvalList;
                    }
                    else
                    {
                        // Null tells the caller the command failed; the caches are left unchanged
                        // in that case.
                        return null;
                    }
                });
        }

        /// <summary>
        /// Returns the same array as ApplicantFriendRequestIDs: the cached array itself, not a
        /// copy.
        /// </summary>
        public int[] GetApplicantFriendRequestIDs()
        {
            return _applicantRequestIDs;
        }

        public int[] GetApprovalFriendRequestIDs()
        {
            return _approvalRequestIDs;
        }

        public int[] GetApprovalGameUserIDs()
        {
            return _approvalGameUserIDs;
        }

        /// <summary>
        /// フレンド申請可能かを判定
        /// </summary>
        public bool CanRequest()
        {
            // The count check is done by the context, given the limit of 30.
            return _context.CanRequest(FRIEND_REQUEST_MAX_COUNT);
        }

        /// <summary>
        /// Approving a request is limited by the friend cap.
        /// </summary>
        public bool CanApproval()
        {
            //フレンド上限:50
            int maxCount = FriendComponent.MAX_FRIEND_COUNT;
            return _context.CanApproval(maxCount);
        }

        /// <summary>
        /// 申請リストから削除する
        /// </summary>
        public IObservable<List<Domains.Friend.FriendApplicant.FriendApplicant>> DeleteApplicants(int[] userFriendRequestIDs)
        {
            return _command.DeleteApplicants(userFriendRequestIDs)
                .Select(isSuccess =>
                {
                    if (isSuccess)
                    {
                        // Copies the ID array so entries can be removed one at a time, then stores
                        // the result back.
                        var deleteAfterIDs = new List<int>(_applicantRequestIDs);

                        foreach (var removeID in userFriendRequestIDs)
                        {
                            // Find returns null when no entry has that TargetUserId, and
                            // Remove(null) then removes nothing, so unknown IDs are skipped. Each
                            // ID removes at most one entry from the list and one from the ID copy.
                            _appricantList.Remove(_appricantList.Find(item => item.TargetUserId.Value == removeID));
                            deleteAfterIDs.Remove(removeID);
                        }
                        _applicantRequestIDs = deleteAfterIDs.ToArray();

                        // The cached list itself is returned, so the caller and this component
                        // share it.
                        return _appricantList;
                    }
                    else
                    {
                        return null;
                    }
                });
        }

        /// <summary>
        /// 承認リストを削除する
        /// </summary>
        public IObservable<List<Domains.Friend.FriendApplicant.FriendApplicant>> DeleteApproval(int[] userFriendRequestIDs)
        {
            return _command.DeleteApproval(userFriendRequestIDs)
                .Select(isSuccess =>
                {
                    if (isSuccess)
                    {
                        RemoveApprovalList(userFriendRequestIDs);
                        return _approvalList;
                    }
                    else
                    {
                        return null;
                    }
                });
        }

        /// <summary>
        /// 承認リストを削除するメソッド
        /// </summary>
        /// <param name="removeUserFriendRequestIDs">Remove user friend request I ds.</param>
        private void RemoveApprovalList(int[] removeUserFriendRequestIDs)
        {
            // For pending TargetUserIds 5, 7 and 9 and input [7, 8], the entry with 7 is removed
            // and 8 has no match. That leaves request IDs [5, 9] and the game user IDs of those
            // two entries.
            foreach (var removeID in removeUserFriendRequestIDs)
            {
                _approvalList.Remove(_approvalList.Find(item => item.TargetUserId.Value == removeID));
            }
            // Rebuilding both arrays from the remaining list keeps them aligned with it and with
            // each other by index.
            _approvalRequestIDs = _approvalList.Select(x => x.TargetUserId.Value).ToArray();
            _approvalGameUserIDs = _approvalList.Select(x => x.GameUser.ID.Value).ToArray();
        }


    }
}
