/*
 * Forwards the requesting user's side of guild join requests to the
 * IGuildJoinRequestForGameUserHttp passed in: listing the user's entries as EntryInfoOfGuild,
 * entering a guild, and cancelling one entry or all of them. No method takes a user ID, so the
 * user is left to the HTTP layer.
 */
using Program.Scripts.Domains.Guild.GuildJoinRequest;
using Program.Scripts.Infrastructures.Caches.Guild.JoinRequest;
using Program.Scripts.Infrastructures.Http.Guild.JoinRequest;
using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.Guild.JoinRequest
{
    public class GuildJoinRequestForGameUserLoader
    {
        private readonly GuildJoinRequestForGameUserCache _cache;
        private readonly IGuildJoinRequestForGameUserHttp _guildJoinRequestForGameUserHttp;

        public GuildJoinRequestForGameUserLoader(IGuildJoinRequestForGameUserHttp http)
        {
            _cache = new GuildJoinRequestForGameUserCache();
            _guildJoinRequestForGameUserHttp = http;
        }

        public IObservable<List<EntryInfoOfGuild>> GetEntryList()
        {
            return _guildJoinRequestForGameUserHttp.GetEntryList();
        }

        /// <summary>
        /// An entry is made by the uint guild ID, while CancelEntry below takes an int
        /// guildEntryID, a separate key.
        /// </summary>
        public IObservable<RequestGuildEntryResult> Entry(uint guildID)
        {
            return _guildJoinRequestForGameUserHttp.Entry(guildID);
        }

        public IObservable<CancelGuildEntryResult> CancelEntry(int guildEntryID)
        {
            return _guildJoinRequestForGameUserHttp.CancelEntry(guildEntryID);
        }

        /// <summary>
        /// Returns the same CancelGuildEntryResult type as the single cancel, so callers can handle
        /// both results the same way.
        /// </summary>
        public IObservable<CancelGuildEntryResult> CancelAllEntry()
        {
            return _guildJoinRequestForGameUserHttp.CancelAllEntry();
        }
    }
}
