/*
 * Turns both the single and the cancel-all join-request responses into the same
 * CancelGuildEntryResult. Each overload copies the success flag and adds an Error only when the
 * response has one, so the domain result does not record which kind of cancel was made.
 */
using Program.Scripts.Domains.Errors;
using Program.Scripts.Domains.Guild.GuildJoinRequest;

namespace Program.Scripts.Infrastructures.Factories.Guild.JoinRequest
{
    public class CacnelGuildEntryResultFactory
    {
        public static CancelGuildEntryResult Make(App.Models.AbandonGuildEntryResult dto)
        {
            var isSuccess = dto.isSuccess;
            if (dto.error is null)
                return new CancelGuildEntryResult(isSuccess);
        
            var error = dto.error;
            var id = error.id;
            var code = error.code;
            var message = error.message;
            // Error takes code and message before id.
            var errorDomain = new Error(code, message, id);
            
            return new CancelGuildEntryResult(isSuccess, errorDomain);
        }
        
        /// <summary>
        /// Handles the cancel-all response with the same steps as the single overload, so any
        /// change to one should be made to both.
        /// </summary>
        public static CancelGuildEntryResult Make(App.Models.AllAbandonGuildEntryResult dto)
        {
            var isSuccess = dto.isSuccess;
            if (dto.error is null)
                return new CancelGuildEntryResult(isSuccess);
        
            var error = dto.error;
            var id = error.id;
            var code = error.code;
            var message = error.message;
            var errorDomain = new Error(code, message, id);
            
            return new CancelGuildEntryResult(isSuccess, errorDomain);
        }
    }
}
