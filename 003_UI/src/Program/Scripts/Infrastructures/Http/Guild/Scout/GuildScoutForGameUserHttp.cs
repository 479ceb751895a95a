/*
 * Calls the endpoints for guild scouts the user has received: listing them, approving one, and
 * refusing one or all. Each method casts every reply message to the expected model type, maps it
 * with a factory, keeps the first and completes after one reply.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Guild.GuildScout;
using Program.Scripts.Infrastructures.Factories.Guild.Scout;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.Guild.Scout
{
    /// <summary>
    /// Scouts the user has received, under the user's path; the guild side is GuildScoutHttp.
    /// </summary>
    public class GuildScoutForGameUserHttp : IGuildScoutForGameUserHttp
    {
        /// <summary>
        /// {0} is the scout ID.
        /// </summary>
        const string API_MY_GUILD_SCOUTS = "/users/myself/guild_scouts";
        const string API_APPROVE_SCOUT = "/users/myself/guild_scouts/{0}/approve";
        const string API_REFUSE_SCOUT = "/users/myself/guild_scouts/{0}/refuse";
        const string API_REFUSE_ALL_SCOUTS = "/users/myself/guild_scouts/refuse";
        readonly IApiClient _client;

        public GuildScoutForGameUserHttp(IApiClient apiClient)
        {
            _client = apiClient;
        }

        public IObservable<List<ScoutInfoOfGuild>> GetScoutList()
        {
            // The factory turns the ScoutedGuildList message into the list. An empty reply fails
            // in First, and a message of another type fails in Cast.
            return _client.Get(API_MY_GUILD_SCOUTS)
                .Select(protobufs => protobufs.Cast<App.Models.ScoutedGuildList>().Select(ScoutInfoOfGuildFactory.Make).First())
                .First();
        }

        public IObservable<ApprovedScoutResult> ApproveScout(int guildScoutId)
        {
            // Scout 5 gives /users/myself/guild_scouts/5/approve, and no parameters are sent.
            var url = string.Format(API_APPROVE_SCOUT, guildScoutId);
            return _client.Post(url)
                .Select(protobufs => protobufs.Cast<App.Models.ApproveScoutResult>().Select(ApproveScoutResultFactory.Make).First())
                .First();
        }

        public IObservable<RefusedScoutResult> RefuseScout(int guildScoutId)
        {
            var url = string.Format(API_REFUSE_SCOUT, guildScoutId);
            // Single refusals are mapped with the same factory that refuse-all uses below.
            return _client.Post(url)
                .Select(protobufs => protobufs.Cast<App.Models.RefusedScoutResult>().Select(RefusedScoutResultFactory.Make).First())
                .First();
        }

        public IObservable<RefusedScoutResult> RefuseAllScout()
        {
            // Refusing all parses AllRefusedScoutResult but returns the same RefusedScoutResult
            // type as a single refuse.
            return _client.Post(API_REFUSE_ALL_SCOUTS)
                .Select(protobufs => protobufs.Cast<App.Models.AllRefusedScoutResult>().Select(RefusedScoutResultFactory.Make).First())
                .First();
        }
    }
}
