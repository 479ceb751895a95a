/*
 * Forwards guild member calls to the IGuildMemberHttp given at construction and returns each
 * observable unchanged: listing a guild's members, deleting one member, and changing a member's
 * GuildPost.
 */
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Infrastructures.Caches.Guild;
using Program.Scripts.Infrastructures.Http.Guild;
using UI.Scripts.UIEnum;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.Guild
{
    public class GuildMemberLoader
    {
        private readonly GuildMemberCache _cache;

        private readonly IGuildMemberHttp _guildMemberHttp;

        public GuildMemberLoader(IGuildMemberHttp http)
        {
            _cache = new GuildMemberCache();
            _guildMemberHttp = http;
        }

        public IObservable<IGuildMembers> GetGuildMembers(uint guildID)
        {
            return _guildMemberHttp.GetGuildMembers(guildID);
        }

        /// <summary>
        /// Both the guild ID and the member ID are forwarded, so the HTTP layer receives the guild
        /// context along with the member.
        /// </summary>
        public IObservable<DeleteGuildMemberResult> DeleteGuildMember(uint guildID, uint guildMemberID)
        {
            return _guildMemberHttp.DeleteGuildMember(guildID, guildMemberID);
        }

        /// <summary>
        /// The new GuildPost is forwarded with both IDs; the result comes back as ChangeGuildResult
        /// rather than a member-specific type.
        /// </summary>
        public IObservable<ChangeGuildResult> UpdateGuildMemberPost(
            uint guildID,
            uint guildMemberID,
            GuildPost post
        )
        {
            return _guildMemberHttp.UpdateGuildMemberPost(guildID, guildMemberID, post);
        }
    }
}
