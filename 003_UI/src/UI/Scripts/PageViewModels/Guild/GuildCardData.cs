/*
 * Two read-only shapes for guild cards. One holds a guild's icon, name, master name and member
 * count. The other holds a member's GameUser ID, icon, post, name, rank and last login time.
 */
using System;
using Program.Scripts.Domains.GameUser;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageViewModels.Guild
{
    public interface IGuildCardData
    {
        string IconResourceID { get; }
        string Name { get; }
        string MasterName { get; }
        uint TotalMemberCount { get; }
    }

    public interface IGuildCardUserData
    {
        ID GameUserID { get; }
        string IconResourceID { get; }
        GuildPost Post { get; }
        string Name { get; }
        Int32 Rank { get; }
        DateTime LastLoginTime { get; }
    }
}
