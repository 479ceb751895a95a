/*
 * Presents a scouted game user as a guild card entry. Every display field is read from the wrapped
 * ScoutingGameUser.
 */
using System;
using UI.Scripts.PageViewModels.Guild;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Guild.GuildScout
{
    public class ScoutInfoOfGameUser : IGuildCardUserData
    {
        private readonly ScoutingGameUser _scoutingGameUser;
        /// <summary>
        /// Scout ID, not the game user ID; GuildScoutRepository.CancelScout sends this value. It is
        /// a public, writable field.
        /// </summary>
        public int ID;

        public ScoutInfoOfGameUser(int id, ScoutingGameUser scoutingGameUser)
        {
            ID = id;
            _scoutingGameUser = scoutingGameUser;
        }

        public GameUser.ID GameUserID => _scoutingGameUser.GameUserID;
        public string IconResourceID => _scoutingGameUser.IconResourceID;
        public GuildPost Post => _scoutingGameUser.GuildPost;
        public string Name => _scoutingGameUser.Name;
        public int Rank => _scoutingGameUser.Rank;
        public DateTime LastLoginTime => _scoutingGameUser.LastLoginTime;
    }
}
