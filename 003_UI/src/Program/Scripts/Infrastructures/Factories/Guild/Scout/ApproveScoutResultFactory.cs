/*
 * Maps a scout-approval response onto the domain result. The success flag is copied on both paths,
 * and an Error is attached only when the response carries one.
 */
using Program.Scripts.Domains.Errors;
using Program.Scripts.Domains.Guild.GuildScout;

namespace Program.Scripts.Infrastructures.Factories.Guild.Scout
{
    public class ApproveScoutResultFactory
    {
        public static ApprovedScoutResult Make(App.Models.ApproveScoutResult dto)
        {
            var isSuccess = dto.isSuccess;
            if (dto.error is null)
                return new ApprovedScoutResult(isSuccess);
        
            var error = dto.error;
            var id = error.id;
            var code = error.code;
            var message = error.message;
            // Error takes code and message before id.
            var errorDomain = new Error(code, message, id);
            
            return new ApprovedScoutResult(isSuccess, errorDomain);
        }
    }
}
