/*
 * A read-only card for a member in the own guild list: rank, post, last login, and whether the
 * card is the viewer.
 */
using System;
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Guild
{
    public interface IMyGuildMemberCardViewModel
    {
        IGuildCardUserDataViewModel UserData { get; }
        bool IsSelf { get; }
        int Rank { get; }
        GuildPost Post { get; }
        DateTime LastLoginTime { get; }
    }
}
