/*
 * Forwards the guild's side of join requests to the IGuildJoinRequestHttp passed in: listing a
 * guild's incoming entries as EntryInfoOfGameUser, and approving, refusing or refusing all of
 * them. Every method takes the guild ID, and the single-entry actions also take an int
 * guildEntryID.
 */
using Program.Scripts.Domains.Guild.GuildJoinRequest;
using Program.Scripts.Infrastructures.Caches.Guild.JoinRequest;
using Program.Scripts.Infrastructures.Http.Guild.JoinRequest;
using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.Guild.JoinRequest
{
    public class GuildJoinRequestLoader
    {
        private readonly GuildJoinRequestCache _cache;
        private readonly IGuildJoinRequestHttp _guildJoinRequestHttp;

        public GuildJoinRequestLoader(IGuildJoinRequestHttp http)
        {
            _cache = new GuildJoinRequestCache();
            _guildJoinRequestHttp = http;
        }

        public IObservable<List<EntryInfoOfGameUser>> GetEntryList(uint guildID)
        {
            return _guildJoinRequestHttp.GetEntryList(guildID);
        }

        /// <summary>
        /// guildEntryID is an int while guildID is a uint, so passing one variable where the other
        /// is expected needs an explicit cast.
        /// </summary>
        public IObservable<ApproveGuildEntryResult> Approve(uint guildID, int guildEntryID)
        {
            return _guildJoinRequestHttp.Approve(guildID, guildEntryID);
        }

        /// <summary>
        /// Refuse and RefuseAll share the RefuseGuildEntryResult type.
        /// </summary>
        public IObservable<RefuseGuildEntryResult> Refuse(uint guildID, int guildEntryID)
        {
            return _guildJoinRequestHttp.Refuse(guildID, guildEntryID);
        }

        public IObservable<RefuseGuildEntryResult> RefuseAll(uint guildID)
        {
            return _guildJoinRequestHttp.RefuseAll(guildID);
        }
    }
}
