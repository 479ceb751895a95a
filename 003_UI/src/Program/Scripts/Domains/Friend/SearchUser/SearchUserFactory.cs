/*
 * Turns one FriendSearchResult message into a list of SearchUser objects, one for each
 * friend_search_info entry in the same order, and builds each GameUser through GameUserFactory.
 */
using System.Collections.Generic;
using Program.Scripts.Infrastructures.Factories.GameUser;

// ReSharper disable once CheckNamespace

namespace Program.Scripts.Domains.Friend.SearchUser
{
    using Friend = Program.Scripts.Domains.Friend;

    public class SearchUserFactory
    {
        public static List<Friend.SearchUser.SearchUser> Make(App.Models.FriendSearchResult friendSearchResult)
        {
            var searchUsers = new List<Friend.SearchUser.SearchUser>();
            
            foreach (var friendSearchInfo in friendSearchResult.friend_search_info)
            {
                var gameUser = GameUserFactory.Make(friendSearchInfo.game_user);
                // Both request ids are narrowed to int here because SearchUser stores them as int.
                var sendingRequestPendingId = (int)friendSearchInfo.sending_friend_request_id;
                var approvalRequestPendingId = (int)friendSearchInfo.approve_pending_friend_request_id;
                var isRequest = friendSearchInfo.can_send_friend_request;
                var canApprove = friendSearchInfo.can_approve_friend_request;
                // Argument order matters: the sending request id goes to ApplyingFriendID, the
                // approve-pending id to ApprovalPendingFriendID, can_send to IsRequest and
                // can_approve to IsApproval.
                searchUsers.Add(new Friend.SearchUser.SearchUser(sendingRequestPendingId,approvalRequestPendingId, gameUser, friendSearchInfo.guild_name, isRequest, canApprove));
            }

            return searchUsers;
        }
    }
}
