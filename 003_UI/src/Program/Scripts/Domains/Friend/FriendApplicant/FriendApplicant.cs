/*
 * Read-only view of one friend-request entry, exposing the related game user and guild name.
 */
using System;
using Program.Scripts.Domains.GameUser;

namespace Program.Scripts.Domains.Friend.FriendApplicant
{
    public class FriendApplicant
    {
        public FriendApplicant(ID targetUserId, GameUser.GameUser gameUser, string guildName)
        {
            TargetUserId = targetUserId;
            this.GameUser = gameUser;
            GuildName = guildName;
        }

        public ID TargetUserId { get; }

        public GameUser.GameUser GameUser { get; }


        /// <summary>
        /// Read from GameUser.Rank on each access rather than stored.
        /// </summary>
        public int Level
        {
            get { return GameUser.Rank; }
        }

        public string GuildName { get; }

        /// <summary>
        /// Likewise read through to GameUser.LastLoginAt.
        /// </summary>
        public DateTime LastLogin
        {
            get { return GameUser.LastLoginAt; }
        }
    }
}
