/*
 * Sends guild member requests through the shared API client: listing a guild's members, removing
 * one member, and changing a member's post. Each URL is filled with the guild ID and, for
 * per-member calls, the member ID. The reply's protobuf list is cast to the expected message type
 * and turned into a domain object by a factory. The list and delete calls pass the guild ID to
 * their factories through closures rather than reading it from the reply, and each public method
 * keeps only the first mapped emission.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;
using ProtoBuf;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Infrastructures.Factories.Guild;
using UI.Scripts.UIEnum;
using UniRx;
using GuildMember = App.Models.GuildMember;
using DeleteGuildMemberResult = Program.Scripts.Domains.Guild.GuildMembers.DeleteGuildMemberResult;
using ChangeGuildResult = Program.Scripts.Domains.Guild.GuildMembers.ChangeGuildResult;

namespace Program.Scripts.Infrastructures.Http.Guild
{
    public class GuildMemberHttp : IGuildMemberHttp
    {
        const string API_GET_GUILD_MEMBERS = "/guilds/{0}/members";
        const string API_DELETE_GUILD_MEMBERS = "/guilds/{0}/members/{1}/delete";
        const string API_UPDATE_GUILD_MEMBERS = "/guilds/{0}/members/{1}";
        readonly IApiClient _client;

        public GuildMemberHttp(IApiClient apiClient)
        {
            _client = apiClient;
        }

        public IObservable<IGuildMembers> GetGuildMembers(uint guildID)
        {
            var url = string.Format(API_GET_GUILD_MEMBERS, guildID);
            
            // The closure captures guildID so the factory receives it alongside the reply.
            return _client.Get(url)
                .Select(protobufs => MakeGuildMembersByProtobufs(protobufs, guildID))
                .First()
                .AsObservable();
        }

        public IObservable<DeleteGuildMemberResult> DeleteGuildMember(uint guildID, uint guildMemberID)
        {
            var url = string.Format(API_DELETE_GUILD_MEMBERS, guildID, guildMemberID);
            
            // Removal is a POST to the /delete sub-path with no body.
            return _client.Post(url)
                .Select(protobufs => MakeDeleteGuildMemberResultByProtobufs(protobufs, guildID))
                .First();
        }

        DeleteGuildMemberResult MakeDeleteGuildMemberResultByProtobufs(List<IExtensible> protobufs, uint guildId)
        {
            return protobufs.Cast<App.Models.DeleteGuildMemberResult>()
                .Select(dto =>
                    DeleteGuildMemberResultFactory.Make(dto, guildId)
                )
                .First();
        }

        IGuildMembers MakeGuildMembersByProtobufs(IList<IExtensible> protobufs, uint guildId)
        {
            // The whole list goes to the factory, unlike the other helpers that keep only the
            // first message; Cast is lazy, so a message of another type throws only once the
            // sequence is enumerated.
            IEnumerable<GuildMember> guildMembers = protobufs.Cast<GuildMember>();
            return GuildMemberFactory.Make(guildMembers, guildId);
        }

        public IObservable<ChangeGuildResult> UpdateGuildMemberPost(uint guildID, uint guildMemberID, GuildPost post)
        {
            var url = string.Format(API_UPDATE_GUILD_MEMBERS, guildID, guildMemberID);
            // The body carries only the member ID and the new post type; no other member fields
            // are set.
            var body = CreateRequestBody(guildMemberID, post);

            return _client.Put(url, new List<IExtensible>() { body })
                .Select(MakeChangeGuildResultByProtobufs)
                .First();
        }

        GuildMember CreateRequestBody(uint guildMemberId, GuildPost post)
        {
            var dto = new GuildMember();
            dto.ID = guildMemberId;
            dto.post = new Post();
            dto.post.type = ToPostType(post);
            return dto;
        }

        /// <summary>
        /// The reverse of GuildMemberFactory: a general member has no post on the wire.
        /// </summary>
        static Post.PostType ToPostType(GuildPost post)
        {
            switch (post)
            {
                case GuildPost.Master:
                    return Post.PostType.Master;
                case GuildPost.SubMaster:
                    return Post.PostType.SubMaster;
                default:
                    // For example GuildPost.SubMaster becomes Post.PostType.SubMaster, while every
                    // value other than Master and SubMaster becomes NonPost.
                    return Post.PostType.NonPost;
            }
        }

        ChangeGuildResult MakeChangeGuildResultByProtobufs(List<IExtensible> postRoundTripResultProtobuf)
        {
            // Only the first ChangeGuildResult message in the reply is converted.
            return postRoundTripResultProtobuf.Cast<App.Models.ChangeGuildResult>()
                .Select(ChangeGuildResultFactory.Make)
                .First();
        }
    }
}
