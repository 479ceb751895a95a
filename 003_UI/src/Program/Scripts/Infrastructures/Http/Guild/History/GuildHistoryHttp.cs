/*
 * Fetches a guild's history through the shared API client. The guild ID fills the URL, and the
 * factory converts the reply's GuildHistoryList message into a list of domain histories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;
using UniRx;

using ProtobufsForSend = App.Models;
using Program.Scripts.Domains.Guild.History;
using Program.Scripts.Extensions;
using Program.Scripts.Infrastructures.Factories.Guild.History;
using Program.Scripts.Components.Communication;

namespace Program.Scripts.Infrastructures.Http.Guild.History
{
    public class GuildHistoryHttp : IGuildHistoryHttp
    {
        private const string API_GUILD_HISTORY_ROOT = "/guilds/{0}/guild_histories";
        IApiClient _client;

        public GuildHistoryHttp(IApiClient apiClient)
        {
            _client = apiClient;
        }

        public IObservable<List<GuildHistory>> GetHistories(uint guildID)
        {
			var url = string.Format(API_GUILD_HISTORY_ROOT, guildID);
			return _client.Get(url)
				.Select(MakeGuildHistoryByProtobufs)
				.First();
        }

		static List<GuildHistory> MakeGuildHistoryByProtobufs(List<IExtensible> protobufs)
		{
			// Only the first message is used; an empty reply makes First throw, and a message of
			// another type fails the cast.
			return protobufs.Cast<ProtobufsForSend.GuildHistoryList>()
				.Select(GuildHistoryFactory.Make)
				.First();
		}
    }
}
