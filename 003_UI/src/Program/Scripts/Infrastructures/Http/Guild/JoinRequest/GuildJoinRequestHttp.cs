/*
 * Calls the endpoints for join requests a guild has received: listing them, approving one, and
 * refusing one or all. Each URL is built with string.Format from the guild ID and, for a single
 * entry, the entry ID. Each method casts every reply message to one model type, maps it with a
 * factory, keeps the first and completes after one reply.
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
    /// The join requests a guild has received, under the guild's path as its scouts are.
    /// </summary>
    public class GuildJoinRequestHttp : IGuildJoinRequestHttp
    {
        /// <summary>
        /// The guild ID fills {0}; {1} is the entry ID.
        /// </summary>
        const string API_GUILD_ENTRIES = "/guilds/{0}/guild_entries";
        const string API_APPROVE_ENTRY = "/guilds/{0}/guild_entries/{1}/approve";
        const string API_REFUSE_ENTRY = "/guilds/{0}/guild_entries/{1}/refuse";
        const string API_REFUSE_ALL_ENTRIES = "/guilds/{0}/guild_entries/refuse";
        readonly IApiClient _client;

        public GuildJoinRequestHttp(IApiClient apiClient)
        {
            _client = apiClient;
        }

        public IObservable<List<EntryInfoOfGameUser>> GetEntryList(uint guildID)
        {
            // The guild ID is formatted as is; for example, guild 7 gives /guilds/7/guild_entries.
            var url = string.Format(API_GUILD_ENTRIES, guildID);
            // An empty reply makes First throw, and a message of any other type makes Cast throw.
            // Either way the subscriber gets an error.
            return _client.Get(url)
                .Select(protobufs => protobufs.Cast<App.Models.EntryGameUserList>().Select(EntryInfoOfGameUserListFactory.Make).First())
                .First();
        }

        public IObservable<ApproveGuildEntryResult> Approve(uint guildID, int guildEntryID)
        {
            // Guild 7 and entry 42 give /guilds/7/guild_entries/42/approve, so the arguments must
            // be passed in this order.
            var url = string.Format(API_APPROVE_ENTRY, guildID, guildEntryID);
            return _client.Post(url)
                .Select(protobufs => protobufs.Cast<App.Models.ApproveGuildEntryResult>().Select(ApproveGuildEntryResultFactory.Make).First())
                .First();
        }

        public IObservable<RefuseGuildEntryResult> Refuse(uint guildID, int guildEntryID)
        {
            var url = string.Format(API_REFUSE_ENTRY, guildID, guildEntryID);
            return _client.Post(url)
                .Select(protobufs => protobufs.Cast<App.Models.RefuseGuildEntryResult>().Select(RefuseGuildEntryResultFactory.Make).First())
                .First();
        }

        public IObservable<RefuseGuildEntryResult> RefuseAll(uint guildID)
        {
            var url = string.Format(API_REFUSE_ALL_ENTRIES, guildID);
            // Refusing all parses its own result model but maps it with the single-refuse factory,
            // so both calls return RefuseGuildEntryResult.
            return _client.Post(url)
                .Select(protobufs => protobufs.Cast<App.Models.AllRefuseGuildEntryResult>().Select(RefuseGuildEntryResultFactory.Make).First())
                .First();
        }
    }
}
