/*
 * Presents a game user and a guild post as a guild member card entry. Every user field is read
 * from the wrapped GameUser on each access, not copied.
 */
using System;
using Program.Scripts.Domains.GameUser;
using UI.Scripts.PageViewModels.Guild;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Guild.GuildMembers
{
    public class GuildMember : IGuildCardUserData
    {
        private GameUser.GameUser _gameUser { get; }

        public GuildMember(uint id, GameUser.GameUser gameUser, GuildPost post)
        {
            // ID is the membership ID. It is kept apart from GameUserID, which always comes from
            // the wrapped user.
            ID = id;
            _gameUser = gameUser;
            Post = post;
        }

        public uint ID { get; }
        public GameUser.ID GameUserID => _gameUser.ID;
        public GuildPost Post { get; }
        public string IconResourceID => _gameUser.Icon;
        public string Name => _gameUser.Name;
        public int Rank => _gameUser.Rank;
        public DateTime LastLoginTime => _gameUser.LastLoginAt;
        public bool IsMaster => Post.Equals(GuildPost.Master);
        public bool IsSubMaster => Post.Equals(GuildPost.SubMaster);
    }
}
