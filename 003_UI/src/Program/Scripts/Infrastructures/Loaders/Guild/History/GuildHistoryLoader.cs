/*
 * Fetches a guild's history entries as a list by forwarding the guild ID to the IGuildHistoryHttp
 * passed in, returning that observable as is.
 */
using Program.Scripts.Domains.Guild.History;
using Program.Scripts.Infrastructures.Caches.Guild.History;
using Program.Scripts.Infrastructures.Http.Guild.History;
using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.Guild.History
{
    public class GuildHistoryLoader
    {
        private readonly GuildHistoryCache _cache;
        private readonly IGuildHistoryHttp _guilHistoryHttp;

        public GuildHistoryLoader(IGuildHistoryHttp http)
        {
            _cache = new GuildHistoryCache();
            _guilHistoryHttp = http;
        }

        /// <summary>
        /// The list is whatever the HTTP layer emits; order and the empty case are not handled
        /// here.
        /// </summary>
        public IObservable<List<GuildHistory>> GetHistories(
            uint guildID
        )
        {
            return _guilHistoryHttp.GetHistories(guildID);
        }
    }
}
