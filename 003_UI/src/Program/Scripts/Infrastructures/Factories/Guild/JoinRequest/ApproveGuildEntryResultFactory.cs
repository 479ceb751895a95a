/*
 * Maps an approve-join-request response onto the domain result. The success flag is copied on both
 * paths, and an Error is attached only when the response carries one.
 */
using Program.Scripts.Domains.Errors;
using Program.Scripts.Domains.Guild.GuildJoinRequest;

namespace Program.Scripts.Infrastructures.Factories.Guild.JoinRequest
{
    public class ApproveGuildEntryResultFactory
    {
        public static ApproveGuildEntryResult Make(App.Models.ApproveGuildEntryResult dto)
        {
            var isSuccess = dto.isSuccess;
            if (dto.error is null)
                return new ApproveGuildEntryResult(isSuccess);
        
            var error = dto.error;
            var id = error.id;
            var code = error.code;
            var message = error.message;
            // Error takes code and message before id.
            var errorDomain = new Error(code, message, id);
            
            return new ApproveGuildEntryResult(isSuccess, errorDomain);
        }
    }
}
