/*
 * Maps a member-removal response onto the domain result. The refreshed member list for the given
 * guild id is built on both paths, and an Error is added only when one is present.
 */
using Program.Scripts.Domains.Errors;
using Program.Scripts.Domains.Guild.GuildMembers;

namespace Program.Scripts.Infrastructures.Factories.Guild
{
    public class DeleteGuildMemberResultFactory
    {
        public static DeleteGuildMemberResult Make(App.Models.DeleteGuildMemberResult dto, uint guildId)
        {
            var isSuccess = dto.isSuccess;
            // This runs before the error check, so the member list is converted even for a failed
            // response and must not be null.
            var guildMember = GuildMemberFactory.Make(dto.guildMember,guildId);

            if (dto.error is null)
                return new DeleteGuildMemberResult(isSuccess, guildMember);
            
            var error = dto.error;
            var id = error.id;
            var code = error.code;
            var message = error.message;
            var errorDomain = new Error(code, message, id);
            
            return new DeleteGuildMemberResult(isSuccess, guildMember, errorDomain);
        }
    }
}
