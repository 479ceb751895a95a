/*
 * Read-only data for one friend entry: friend and game-user IDs, icon, name, rank, guild name,
 * guild ID and membership flag, and last login.
 */
using System;
using Program.Scripts.Domains.GameUser;

namespace UI.Scripts.Interfaces.Friend
{
    public interface IFriendInformationViewModel
    {
        /// <summary>
        /// Both ID properties are fully qualified because each domain namespace defines its own ID
        /// type.
        /// </summary>
        Program.Scripts.Domains.Friend.ID FriendID { get; }
        Program.Scripts.Domains.GameUser.ID GameUserID { get; }
        string IconResourceId { get; }
        string UserName { get; }
        int UserRank { get; }
        string GuildName { get; }
        DateTime lastLogin { get; }

        int GuildID { get; }
        bool IsBelongGuild { get; }
    }
}
