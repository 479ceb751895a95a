/*
 * Calls the endpoints for the user's own guild join requests: listing them, sending one to a
 * guild, and cancelling one or all. Each method casts every reply message to the expected model
 * type, maps it with a factory, keeps the first and completes after one reply.
 */
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Guild.GuildJoinRequest;
using Program.Scripts.Infrastructures.Factories.Guild.JoinRequest;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.Guild.JoinRequest
{
    /// <summary>
    /// The user's own join requests, under the user's path as the user's guild is.
    /// </summary>
    public class GuildJoinRequestForGameUserHttp : IGuildJoinRequestForGameUserHttp
    {
        /// <summary>
        /// A new request posts the guild ID in its body; {0} is the entry ID.
        /// </summary>
        const string API_MY_GUILD_ENTRIES = "/users/myself/guild_entries";
        const string API_CANCEL_ENTRY = "/users/myself/guild_entries/{0}/delete";
        const string API_CANCEL_ALL_ENTRIES = "/users/myself/guild_entries/delete";
        readonly IApiClient _client;

        public GuildJoinRequestForGameUserHttp(IApiClient apiClient)
        {
            _client = apiClient;
        }

        public IObservable<List<EntryInfoOfGuild>> GetEntryList()
        {
            // Cast throws if any reply message has another type, and First throws on an empty
            // reply. Either way the subscriber gets an error.
            return _client.Get(API_MY_GUILD_ENTRIES)
                .Select(protobufs => protobufs.Cast<App.Models.EntryGuildList>().Select(EntryInfoOfGuildListFactory.Make).First())
                .First();
        }

        public IObservable<RequestGuildEntryResult> Entry(uint guildID)
        {
            // The uint guild ID is cast to int for the parameter. A value above int.MaxValue
            // wraps, so 2147483648 becomes -2147483648.
            var param = new App.Models.RequestGuildEntryParameter { guildID = (int) guildID };
            return _client.Post(API_MY_GUILD_ENTRIES, new List<IExtensible> { param })
                .Select(protobufs => protobufs.Cast<App.Models.RequestGuildEntryResult>().Select(RequestGuildEntryResultFactory.Make).First())
                .First();
        }

        public IObservable<CancelGuildEntryResult> CancelEntry(int guildEntryID)
        {
            // The entry ID fills the single placeholder; for example, 42 gives
            // /users/myself/guild_entries/42/delete. No parameters are passed.
            var url = string.Format(API_CANCEL_ENTRY, guildEntryID);
            return _client.Post(url)
                .Select(protobufs => protobufs.Cast<App.Models.AbandonGuildEntryResult>().Select(CacnelGuildEntryResultFactory.Make).First())
                .First();
        }

        public IObservable<CancelGuildEntryResult> CancelAllEntry()
        {
            // Cancelling all parses its own result model but maps it with the single-cancel
            // factory, so both calls return CancelGuildEntryResult.
            return _client.Post(API_CANCEL_ALL_ENTRIES)
                .Select(protobufs => protobufs.Cast<App.Models.AllAbandonGuildEntryResult>().Select(CacnelGuildEntryResultFactory.Make).First())
                .First();
        }
    }
}
