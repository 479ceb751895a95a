/*
 * Pairs a game user with a guild post. The user's ID, icon, name, rank and last login are read
 * from the wrapped GameUser on each access. IsMaster is true only for the Master post.
 */
using System;
using Program.Scripts.Domains.GameUser;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Guild.GuildScout
{
    public class ScoutingGameUser
    {
        public ScoutingGameUser(GameUser.GameUser gameUser, GuildPost post)
        {
            GameUser = gameUser;
            GuildPost = post;
        }

        public GameUser.GameUser GameUser { get; }
        public GameUser.ID GameUserID => GameUser.ID;
        public GuildPost GuildPost { get; }
        public string IconResourceID => GameUser.Icon;
        public string Name => GameUser.Name;
        public int Rank => GameUser.Rank;

        public DateTime LastLoginTime => GameUser.LastLoginAt;
        public bool IsMaster => GuildPost.Equals(GuildPost.Master);
    }
}
