/*
 * Forwards the guild's side of scouting to the IGuildScoutHttp passed in. It can scout a game
 * user, list the guild's outgoing scouts as ScoutInfoOfGameUser, and cancel one scout or all of
 * them. Every call takes the guild's uint ID.
 */
using Program.Scripts.Domains.Guild.GuildScout;
using Program.Scripts.Infrastructures.Caches.Guild.Scout;
using Program.Scripts.Infrastructures.Http.Guild.Scout;
using System.Collections.Generic;
using UniRx;
using UnityEngine.Networking;

namespace Program.Scripts.Infrastructures.Loaders.Guild.Scout
{
    public class GuildScoutLoader
    {
        private readonly GuildScoutCache _cache;
        private readonly IGuildScoutHttp _guildScoutHttp;

        public GuildScoutLoader(IGuildScoutHttp http)
        {
            _cache = new GuildScoutCache();
            _guildScoutHttp = http;
        }

        /// <summary>
        /// Targets the game user by an int gameUserID alongside the uint guild ID, and both are
        /// forwarded unchanged.
        /// </summary>
        public IObservable<ScoutGameUserResult> Scount(uint guildID, int gameUserID)
        {
            return _guildScoutHttp.Scount(guildID, gameUserID);
        }

        public IObservable<List<ScoutInfoOfGameUser>> GetScoutList(uint guildID)
        {
            return _guildScoutHttp.GetScoutList(guildID);
        }

        /// <summary>
        /// CancelScout and CancelAllScout share CancelScoutResult.
        /// </summary>
        public IObservable<CancelScoutResult> CancelScout(uint guildID, int guildScoutID)
        {
            return _guildScoutHttp.CancelScout(guildID, guildScoutID);
        }

        public IObservable<CancelScoutResult> CancelAllScout(uint guildID)
        {
            return _guildScoutHttp.CancelAllScout(guildID);
        }
    }
}
