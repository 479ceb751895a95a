/*
 * Wraps the guild scout endpoints of the API client: scouting a user, fetching the guild's scout
 * list, cancelling one scout and cancelling all of them. Each public method formats a guild path,
 * calls _client, converts the protobuf list with a private Make method and a factory, and keeps
 * only the first reply through First. Each converter reads only the first protobuf of a reply.
 */
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;
using Program.Scripts.Components.Communication;
using UniRx;
using Program.Scripts.Domains.Guild.GuildScout;
using Program.Scripts.Infrastructures.Factories.Guild.Scout;
using UnityEngine;
using UnityEngine.Networking;

namespace Program.Scripts.Infrastructures.Http.Guild.Scout
{
    public class GuildScoutHttp : IGuildScoutHttp
    {
        /// <summary>
        /// Shared by Scount (POST) and GetScoutList (GET); guildID 12 gives
        /// "/guilds/12/guild_scouts".
        /// </summary>
        const string API_SCOUT_GAME_USER = "/guilds/{0}/guild_scouts";
        const string API_CANCEL_SCOUT_GAME_USER = "/guilds/{0}/guild_scouts/delete";
        /// <summary>
        /// Takes both the guild and the scout ID, so guildID 12 and guildScoutId 5 give
        /// "/guilds/12/guild_scouts/5/delete"; API_CANCEL_SCOUT_GAME_USER has no scout segment and
        /// acts on the whole guild.
        /// </summary>
        const string API_ABANDON_SCOUT = "/guilds/{0}/guild_scouts/{1}/delete";
        readonly IApiClient _client;

        public GuildScoutHttp(IApiClient apiClient)
        {
            _client = apiClient;
        }

        /// <summary>
        /// スカウト要求
        /// </summary>
        /// <param name="guildID"></param>
        /// <param name="gameUserID"></param>
        /// <returns></returns>
        public IObservable<ScoutGameUserResult> Scount(uint guildID, int gameUserID)
        {
            var url = string.Format(API_SCOUT_GAME_USER, guildID);
            // The target user travels in the request body as a single protobuf message, not in the
            // URL.
            var param = new App.Models.RequestScoutParameter { gameUserID = gameUserID };
            return _client.Post(url, new List<IExtensible> { param })
                .Select(this.MakeScoutGameUserResultByProtobufs)
                .First()
                .AsObservable();
        }

        /// <summary>
        /// スカウトリストの取得
        /// </summary>
        /// <param name="guildID"></param>
        /// <returns></returns>
        public IObservable<List<ScoutInfoOfGameUser>> GetScoutList(uint guildID)
        {
            var url = string.Format(API_SCOUT_GAME_USER, guildID);
            return _client.Get(url)
                .Select(MakeScountedGameUserListByProtobufs)
                .First();
        }

        /// <summary>
        /// スカウトキャンセル
        /// </summary>
        /// <param name="guildID"></param>
        /// <param name="guildScoutId"></param>
        /// <returns></returns>
        public IObservable<CancelScoutResult> CancelScout(uint guildID, int guildScoutId)
        {
            var url = string.Format(API_ABANDON_SCOUT, guildID, guildScoutId);
            return _client.Post(url)
                .Select(MakeCancelScoutResultByProtobufs)
                .First();
        }

        /// <summary>
        /// 全てスカウトキャンセル
        /// </summary>
        /// <param name="guildID"></param>
        /// <returns></returns>
        public IObservable<CancelScoutResult> CancelAllScout(uint guildID)
        {
            var url = string.Format(API_CANCEL_SCOUT_GAME_USER, guildID);
            return _client.Post(url)
                .Select(MakeCancelAllScoutResultByProtobufs)
                .First();
        }

        /// <summary>
        /// Both cancel converters yield CancelScoutResult, but the single cancel expects an
        /// AbandonScoutResult and the cancel-all an AllAbandonScoutResult, so swapping them would
        /// fail the cast.
        /// </summary>
        private CancelScoutResult MakeCancelScoutResultByProtobufs(List<IExtensible> protobufs)
        {
            return protobufs.Cast<App.Models.AbandonScoutResult>().Select(CancelScoutResultFactory.Make).First();
        }

        private CancelScoutResult MakeCancelAllScoutResultByProtobufs(List<IExtensible> protobufs)
        {
            return protobufs.Cast<App.Models.AllAbandonScoutResult>().Select(CancelScoutResultFactory.Make).First();
        }

        private List<ScoutInfoOfGameUser> MakeScountedGameUserListByProtobufs(List<IExtensible> protobufs)
        {
            // Cast, Select and First are lazy, so only the first element is cast and converted; an
            // empty reply makes First throw InvalidOperationException, and a first element of
            // another type throws InvalidCastException.
            return protobufs.Cast<App.Models.ScoutedGameUserList>().Select(ScoutInfoOfGameUserFactory.Make).First();
        }

        private ScoutGameUserResult MakeScoutGameUserResultByProtobufs(IList<IExtensible> protobufs)
        {
            return protobufs.Cast<App.Models.ScoutGameUserResult>().Select(ScoutGameUserResultFactory.Make).First();
        }
    }
}
