/*
 * Wraps the friend-request endpoints. One GET returns the sent list, the pending-approval list and
 * the friend count. POSTs send, approve, cancel or reject requests. Every call ends after its
 * first reply through First. The GET, send and cancel calls keep the shared sent-request count in
 * step, and the GET also sets the friend count; CanRequest and CanApproval compare these two
 * counts with the caller's limits. Send and approve store the server's error in IsError and
 * ErrorCode.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Communication;
using ProtoBuf;
using UniRx;

namespace Program.Scripts.Domains.Friend.FriendApplicant
{
    /// <summary>
    /// Friend requests on the server. Keeps the counts of the last answer, which CanRequest and
    /// CanApproval check, and the error of the last request sent.
    /// </summary>
    public class FriendApplicantRepository : IFriendApplicantRepository
    {
        private const string FRIEND_REQUEST_END_POINT = "/friend_requests";
        private const string FRIEND_REQUEST_APPROVE_END_POINT = "/friend_requests/approve";
        private const string FRIEND_REQUEST_CANCEL_END_POINT = "/friend_requests/cancel";
        private const string FRIEND_REQUEST_REJECT_END_POINT = "/friend_requests/reject";

        private readonly IApiClient _client;

        /// <summary>
        /// Starts at 0, so CanRequest allows sending until the first GET sets the real count. A
        /// successful send raises it and a successful cancel lowers it.
        /// </summary>
        private readonly IntReactiveProperty _sendingFriendRequestCount = new IntReactiveProperty(0);

        public FriendApplicantRepository(IApiClient client)
        {
            _client = client;
        }

        public bool IsError { get; private set; }

        public int ErrorCode { get; private set; }

        /// <summary>
        /// Set only by GetFriendApplicantResult, so approvals and rejects here leave it unchanged
        /// until the next fetch.
        /// </summary>
        public int FriendCount { get; private set; }

        /// <summary>
        /// Requests the user has sent that are still unanswered.
        /// </summary>
        public IReactiveProperty<int> SendindFriendRequestCount
        {
            get { return _sendingFriendRequestCount; }
        }

        public IObservable<FriendApplicantResult> GetFriendApplicantResult()
        {
            // The Do updates both counts before subscribers see the result, and First completes
            // the stream after one reply.
            return _client.Get(FRIEND_REQUEST_END_POINT)
                .Select(MakeByProtobufs)
                .Do(result =>
                {
                    FriendCount = result.FriendCount;
                    // The count is the number of sent requests in the reply, which replaces any
                    // local increments or decrements made since the last fetch.
                    _sendingFriendRequestCount.Value = result.RequestFriendList.Count;
                })
                .First();
        }

        public IObservable<List<FriendApplicant>> GetApplicantList()
        {
            // Both list getters run the full fetch, so either call also refreshes FriendCount and
            // the sent count.
            return GetFriendApplicantResult().Select(result => result.RequestFriendList);
        }

        public IObservable<List<FriendApplicant>> GetApprovalList()
        {
            return GetFriendApplicantResult().Select(result => result.ApprovalPendingList);
        }

        public IObservable<bool> PostApplicant(int gameUserID)
        {
            var parameter = new App.Models.FriendRequestParameter { game_user_id = gameUserID };
            return _client.Post(FRIEND_REQUEST_END_POINT, new List<IExtensible> { parameter })
                .Select(protobufs =>
                {
                    // A reply without a send result counts as a failure, and RecordError(null)
                    // then clears the error flags.
                    var result = protobufs.OfType<App.Models.FriendRequestSendResult>().FirstOrDefault();
                    RecordError(result == null ? null : result.error);
                    return result != null && result.isSuccess;
                })
                .Do(isSuccess =>
                {
                    // Only a success raises the count, so a refused send leaves CanRequest's
                    // answer unchanged.
                    if (isSuccess) _sendingFriendRequestCount.Value++;
                })
                .First();
        }

        /// <summary>
        /// An approval may go through for some users and fail for others (a full friend list on
        /// either side); the first error is kept for the caller's popup.
        /// </summary>
        public IObservable<bool> PostApproval(int[] gameUserIDs, int[] friendIDs)
        {
            var parameter = new App.Models.FriendRequestApproveParameter();
            parameter.game_user_id.AddRange(gameUserIDs);
            parameter.user_friend_request_id.AddRange(friendIDs);
            return _client.Post(FRIEND_REQUEST_APPROVE_END_POINT, new List<IExtensible> { parameter })
                .Select(protobufs =>
                {
                    var result = protobufs.OfType<App.Models.FriendRequestApproveResult>().FirstOrDefault();
                    // Only the first error in the result's list is kept. An empty list gives null,
                    // which clears the flags.
                    RecordError(result == null ? null : result.error.FirstOrDefault());
                    return result != null && result.isSuccess;
                })
                .First();
        }

        public IObservable<bool> DeleteApplicants(int[] userFriendRequestIDs)
        {
            return Delete(FRIEND_REQUEST_CANCEL_END_POINT, userFriendRequestIDs)
                .Do(isSuccess =>
                {
                    if (isSuccess)
                    {
                        // Lowered by the number of IDs cancelled and clamped at 0. For example,
                        // with a count of 2 and three IDs, 2 - 3 = -1 becomes 0.
                        _sendingFriendRequestCount.Value =
                            System.Math.Max(0, _sendingFriendRequestCount.Value - userFriendRequestIDs.Length);
                    }
                });
        }

        public IObservable<bool> DeleteApproval(int[] userFriendRequestIDs)
        {
            // Rejecting changes neither count.
            return Delete(FRIEND_REQUEST_REJECT_END_POINT, userFriendRequestIDs);
        }

        public bool CanRequest(int maxRequestCount)
        {
            // Uses strict less-than. With maxRequestCount 10, sending is allowed at 9 and refused
            // at 10.
            return _sendingFriendRequestCount.Value < maxRequestCount;
        }

        public bool CanApproval(int maxFriendCount)
        {
            return FriendCount < maxFriendCount;
        }

        private IObservable<bool> Delete(string endPoint, int[] userFriendRequestIDs)
        {
            var parameter = new App.Models.FriendRequestDeleteParameter();
            parameter.user_friend_request_id.AddRange(userFriendRequestIDs);
            // The result is true when any delete result in the reply reports success, so a reply
            // without one is a failure. Errors are not recorded for deletes.
            return _client.Post(endPoint, new List<IExtensible> { parameter })
                .Select(protobufs => protobufs.OfType<App.Models.FriendRequestDeleteResult>().Any(result => result.isSuccess))
                .First();
        }

        private void RecordError(App.Models.Error error)
        {
            // Both values are overwritten on every call, so they describe only the latest send or
            // approve.
            IsError = error != null;
            ErrorCode = error == null ? 0 : (int) error.code;
        }

        /// <summary>
        /// An empty reply means no requests either way.
        /// </summary>
        private static FriendApplicantResult MakeByProtobufs(IList<IExtensible> protobufs)
        {
            // Only the first FriendApplicantResult message in the reply is used.
            var result = protobufs.OfType<App.Models.FriendApplicantResult>().FirstOrDefault();
            if (result == null)
            {
                return new FriendApplicantResult(new List<FriendApplicant>(), new List<FriendApplicant>(), 0);
            }

            return new FriendApplicantResult(
                result.requestingList.Select(FriendApplicantFactory.Make).ToList(),
                result.approvalPendingList.Select(FriendApplicantFactory.Make).ToList(),
                (int) result.friendCount);
        }
    }
}
