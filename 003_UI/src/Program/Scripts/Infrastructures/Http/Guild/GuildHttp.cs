/*
 * Wraps the guild endpoints of the shared API client. Each public method builds a URL, and for
 * POST and PUT a one-element list holding a protobuf request body, then sends it through the
 * client. A private Make helper and a factory map the returned protobuf list to a domain object.
 * Every helper casts the list to the one message type it expects and converts only the first
 * element, so a reply of another type fails at the cast. The public methods keep only the first
 * mapped emission, and an empty list from a guild lookup is read as not belonging to any guild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using ProtoBuf;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildSearch;
using Program.Scripts.Exceptions;
using Program.Scripts.Extensions;
using Program.Scripts.Infrastructures.Factories.Guild;
using UniRx;
using Vexe.Runtime.Extensions;

namespace Program.Scripts.Infrastructures.Http.Guild
{
    // ギルド情報を楽に取得できるクラス
    public class GuildHttp : IGuildHttp
    {
        /// <summary>
        /// Paths with {0} are filled by string.Format; the others are used as they stand, and
        /// Search appends its query string to the root path.
        /// </summary>
        const string API_GUILD_ROOT = "/guilds";
        const string API_GET_GUILD = "/guilds/{0}";
        const string API_CURRENT_GUILD = "/users/myself/guild";
        const string API_GET_RECOMMEND = "/guilds/recommend";
        const string API_DISOLUTION_GUILD = "/guilds/delete";
        const string API_POST_DELETE_DISOLUTION_HISTORY = "/users/myself/guild/dissolution/{0}/read";

        /// <summary>
        /// Set once in the constructor and shared by every request; the class keeps no other state.
        /// </summary>
        IApiClient _client;

        public GuildHttp(IApiClient apiClient)
        {
            _client = apiClient;
        }

        // 参加中のギルド情報を取得する。
        public IObservable<IGuild> GetCurrentGuild()
        {
            // 404 is in the status list given to Get, and the Catch below turns a 404 error into
            // an empty list, which MakeGuildByProtobufs maps to NotJoinGuild; any other request
            // error still reaches the subscriber.
            return _client.Get(API_CURRENT_GUILD, new[] { HttpStatusCode.NotFound })
                .Catch((UnityWebRequestErrorException ex) => {
                    if (ex.StatusCode == HttpStatusCode.NotFound) {
                        // ギルドに入ってない場合は空っぽで返す
                        return Observable.Return(new List<IExtensible>());
                    } else {
                        // それ以外のエラーはエラーのまま流す
                        return Observable.Throw<List<IExtensible>>(ex);
                    }
                })
                .Select(MakeGuildByProtobufs)
                .First()
                .AsObservable();
        }

        IGuild MakeGuildByProtobufs(IList<IExtensible> protobufs)
        {
            // An empty list comes from the 404 branch of GetCurrentGuild, or from Get if the reply
            // holds no message; it is answered with NotJoinGuild instead of letting First throw.
            if (protobufs.IsEmpty())
                return new NotJoinGuild();

            // Only the first message is converted; Cast throws when evaluated if that message is
            // not an App.Models.Guild.
            return protobufs.Cast<App.Models.Guild>()
                .Select(GuildFactory.Make)
                .First();
        }

        UpdateGuildResult MakeUpdateGuildResultByProtobufs(IList<IExtensible> protobufs)
        {
            // An empty reply yields a result holding NotJoinGuild with the flag set to true.
            if (protobufs.IsEmpty())
                return new UpdateGuildResult(new NotJoinGuild(), true);
                
            return protobufs.Cast<App.Models.UpdateGuildResult>()
                .Select(UpdateGuildFactory.Make)
                .First();
        }

        public IObservable<CreateGuildResult> CreateGuild(string guildName, string textID)
        {
            var body = new App.Models.CreateGuildRequestParameter() {
                name = guildName,
                textID = textID
            };
            // The reply is expected to hold a CreateGuildResult message.
            return _client.Post(
                API_GUILD_ROOT,
                new List<IExtensible>() { body }
            ).Select(MakeCreateGuildResultByProtobufs).First().AsObservable();
        }

        private CreateGuildResult MakeCreateGuildResultByProtobufs(IList<IExtensible> protobufs)
        {
            // Unlike the guild helpers there is no empty-list branch, so an empty reply makes
            // First throw.
            return protobufs.Cast<App.Models.CreateGuildResult>()
                .Select(CreateGuildResultFactory.Make)
                .First();
        }

        public IObservable<List<SearchedGuild>> Search(
            string guildName,
            int playStyle,
            int activityTime,
            int autoApprove,
            bool includeMaxCapacity)
        {
            var dictionaly = new Dictionary<string, object>();
            dictionaly.Add("guild_name", guildName);
            // Play style and activity time are left out of the query when they equal their
            // Unspecified value, e.g. an Unspecified play style leaves no play_style key, while
            // guild_name, auto_approve and include_max_capacity are always sent.
            if (playStyle != PlayStyleType.Unspecified.ToInt())
            {
                dictionaly.Add("play_style", playStyle);
            }
            if (activityTime != ActivityTimeType.Unspecified.ToInt())
            {
                dictionaly.Add("activity_time", activityTime);
            }
            dictionaly.Add("auto_approve", autoApprove);
            dictionaly.Add("include_max_capacity", includeMaxCapacity);

            var queryString = Utils.QueryString.ToQueryString(dictionaly);

            // The search is a GET on the root path with the filters in the query string.
            var url = API_GUILD_ROOT + "?" + queryString;

            return _client.Get(url)
                .Select(MakeSearchGuildListByProtobufs)
                .First().AsObservable();
        }

        private List<SearchedGuild> MakeSearchGuildListByProtobufs(List<IExtensible> protobufs)
        {
            // One SearchGuildList message carries the whole result; the factory turns it into the
            // list that is returned.
            return protobufs.Cast<App.Models.SearchGuildList>()
                .Select(SearchedGuildFactory.Make)
                .First();
        }

        public IObservable<List<SearchedGuild>> SearchRecommend()
        {
            // Takes no filters and shares the search mapping, so the reply must also be a
            // SearchGuildList.
            return _client.Get(API_GET_RECOMMEND)
                .Select(MakeSearchGuildListByProtobufs)
                .First().AsObservable();
        }

        public IObservable<UpdateGuildResult> UpdateGuild(IGuild guild, string nameTextID, string introductionTextID, string messageTextID)
        {
            // The body copies the given guild's fields except the three text IDs, which come from
            // the arguments; play style and activity time are cast by numeric value, so the domain
            // and protobuf enums must keep matching numbers.
            var body = new App.Models.Guild()
            {
                id = guild.ID,
                name= guild.Name, 
                nameTextID = nameTextID,
                iconId = guild.IconID, 
                introduction = guild.Introduction,
                introductionTextID = introductionTextID,
                resourceId = guild.IconResourceID,
                message = guild.Message,
                messageTextID = messageTextID,
                playStyle = (App.Models.Guild.PlayStyle) guild.PlayStyleType,
                activityTime = (App.Models.Guild.ActivityTime) guild.ActivityTimeType,
                autoApprove = guild.IsAutoApprove,
            };
            // The update goes to the caller's own guild path rather than a path with the guild ID;
            // the ID travels in the body.
            return _client.Put(API_CURRENT_GUILD,
                new List<IExtensible>() { body })
                .Select(MakeUpdateGuildResultByProtobufs)
                .First();
        }

        public IObservable<IGuild> Get(uint guildID)
        {
            var url = string.Format(API_GET_GUILD, guildID);
            // Reuses MakeGuildByProtobufs, so an empty reply yields NotJoinGuild here too.
            return _client.Get(url)
                .Select(MakeGuildByProtobufs)
                .First();
        }

        public IObservable<DeleteGuildResult> DisoluteGuild()
        {
            var url = string.Format(API_DISOLUTION_GUILD);
            // Posts with no body; the reply must hold a DeleteGuildResult.
            return _client.Post(url)
                .Select(MakeDeleteGuildResultByProtobuf)
                .First();
        }

        private DeleteGuildResult MakeDeleteGuildResultByProtobuf(List<IExtensible> protobufs)
        {
            return protobufs.Cast<App.Models.DeleteGuildResult>()
                .Select(DeleteGuildResultFactory.Make)
                .First();
        }

        // ギルド解散リザルトを開いた際の解散履歴を既読にする
        public IObservable<Unit> DeleteGuildDisolutionHistory(uint guildId)
        {
            string url = string.Format(API_POST_DELETE_DISOLUTION_HISTORY, guildId);
            // The response content is discarded and each reply becomes one Unit; there is no
            // First, so completion follows the client's own stream.
            return _client.Post(url)
                .AsUnitObservable();
        }
    }
}
