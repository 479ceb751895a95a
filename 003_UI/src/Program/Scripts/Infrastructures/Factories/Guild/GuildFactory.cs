/*
 * Turns the server guild model into a domain IGuild. A null model means no guild and yields a
 * shared NotJoinGuild; otherwise each field is copied into a JoinedGuild, with play style and
 * activity time cast by number.
 */
using Program.Scripts.Domains.Guild.GuildSearch;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Infrastructures.Factories.GameUser;

namespace Program.Scripts.Infrastructures.Factories.Guild
{
    public static class GuildFactory
    {
        public static IGuild Make(App.Models.Guild dto)
        {
            // A null model returns the same cached instance on every call, so all callers share
            // one NotJoinGuild object.
            if (dto is null)
                return _notJoinGuild;
            
            var guildId = dto.id;
            var guildName = dto.name;
            var guildIconId = dto.iconId;
            var resourceId = dto.resourceId;
            var introduction = dto.introduction;
            var message = dto.message;
            // Both enums carry the wire's numbers; the domain adds only Unspecified (-1).
            var playStyle = (PlayStyleType) dto.playStyle;
            var activityTIme = (ActivityTimeType) dto.activityTime;
            var autoApprove = dto.autoApprove;
            var isDeleted = dto.isDeleted;
            
            return new  JoinedGuild(guildId, guildName, guildIconId,resourceId,introduction, message, playStyle, activityTIme, autoApprove, isDeleted);
        }
        
        /// <summary>
        /// Created once for the type and reused by every null-model call to Make.
        /// </summary>
        private static readonly IGuild _notJoinGuild = new NotJoinGuild();
    }
}
