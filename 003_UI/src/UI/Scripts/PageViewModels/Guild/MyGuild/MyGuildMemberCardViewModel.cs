/*
 * Adapts a member's card user data for the my-guild list, forwarding Rank, Post and LastLoginTime
 * from UserData on every read so the card always matches the current user data.
 */
using System;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageViewModels.Guild.MyGuild
{
    /// <summary>
    /// マイギルドのメンバーカード
    /// </summary>
    public class MyGuildMemberCardViewModel : IMyGuildMemberCardViewModel
    {
        public MyGuildMemberCardViewModel(IGuildCardUserDataViewModel userData)
        {
            UserData = userData;
        }

        public IGuildCardUserDataViewModel UserData { get; }

        public bool IsSelf { get; }

        public int Rank => UserData.Rank;

        public GuildPost Post => UserData.Post;

        public DateTime LastLoginTime => UserData.LastLoginTime;
    }
}
