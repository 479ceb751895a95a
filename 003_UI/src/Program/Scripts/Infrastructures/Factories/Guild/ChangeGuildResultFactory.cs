/*
 * Maps a change-guild response onto the domain result. The success flag is copied on both paths,
 * and an Error is attached only when the response carries one.
 */
using Program.Scripts.Domains.Errors;
using Program.Scripts.Domains.Guild.GuildMembers;

namespace Program.Scripts.Infrastructures.Factories.Guild
{
    public static class ChangeGuildResultFactory
    {
        public static ChangeGuildResult Make(App.Models.ChangeGuildResult dto)
        {
            var isSuccess = dto.isSuccess;
            if (dto.error is null)
                return new ChangeGuildResult(isSuccess);
        
            var error = dto.error;
            var id = error.id;
            var code = error.code;
            var message = error.message;
            // Error takes code and message before id, which differs from the order the fields are
            // read above.
            var errorDomain = new Error(code, message, id);
            
            return new ChangeGuildResult(isSuccess, errorDomain);
        }
    }
}
