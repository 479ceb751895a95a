/*
 * Holds one friend's display data for the friend list UI through the IFriendInformationViewModel
 * interface. The constructor sets every property once, and the private setters keep outside code
 * from changing them. Guild membership is derived from the guild ID, not stored separately.
 */
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.GameUser;
using System;
using UI.Scripts.Interfaces.Friend;

namespace UI.Scripts.Parts
{
    public class FriendInformation : IFriendInformationViewModel
    {
        public FriendInformation(
            Program.Scripts.Domains.Friend.ID friendID,
            Program.Scripts.Domains.GameUser.ID userId,
            string iconResourceId,
            string userName,
            int userRank,
            int guildID,
            string guildName,
            DateTime lastLoginTime)
        {
            FriendID = friendID;
            GameUserID = userId;
            IconResourceId = iconResourceId;
            UserName = userName;
            UserRank = userRank;
            GuildName = guildName;
            lastLogin = lastLoginTime;
            GuildID = guildID;
        }

        public Program.Scripts.Domains.Friend.ID FriendID { get; private set; }
        public Program.Scripts.Domains.GameUser.ID GameUserID { get; private set; }
        public string IconResourceId { get; private set; }
        public string UserName { get; private set; }
        public int UserRank { get; private set; }
        public string GuildName { get; private set; }
        public System.DateTime lastLogin { get; private set; }
        public int GuildID { get; private set; }
        /// <summary>
        /// Any GuildID of zero or below counts as having no guild. For example, 0 gives false and
        /// 12 gives true.
        /// </summary>
        public bool IsBelongGuild => GuildID > 0;
    }
}
