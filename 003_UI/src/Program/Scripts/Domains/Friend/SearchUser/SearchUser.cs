/*
 * Holds one user found by a friend search or recommendation: the two pending friend-request ids,
 * the GameUser, the guild name, and whether a request may be sent or approved.
 */
using System;
using Program.Scripts.Domains.GameUser;

// ReSharper disable once CheckNamespace

namespace Program.Scripts.Domains.Friend.SearchUser
{
    public class SearchUser
    {
        public SearchUser(int applyingApplyingFriendId, int approvalPendingApplyingFriendId, GameUser.GameUser gameUser, string guildName, bool isRequest, bool isApproval)
        {
            ApplyingFriendID = applyingApplyingFriendId;
            ApprovalPendingFriendID = approvalPendingApplyingFriendId;
            GameUser = gameUser;
            GuildName = guildName;
            IsRequest = isRequest;
            IsApproval = isApproval;
        }

        public int ApplyingFriendID { get; }
        public int ApprovalPendingFriendID { get; }
        public GameUser.GameUser GameUser { get; }
        /// <summary>
        /// Read through GameUser on each access, so it throws if GameUser is null.
        /// </summary>
        public DateTime LastLogin => GameUser.LastLoginAt;
        public string GuildName { get; }
        public bool IsRequest { get; }
        public bool IsApproval { get; }
    }
}
