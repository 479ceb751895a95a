/*
 * Turns both the single and the refuse-all join-request responses into one RefuseGuildEntryResult
 * type. Each overload copies the success flag and adds an Error only when the response carries
 * one, so the domain result does not show which response it came from.
 */
using Program.Scripts.Domains.Errors;
using Program.Scripts.Domains.Guild.GuildJoinRequest;

namespace Program.Scripts.Infrastructures.Factories.Guild.JoinRequest
{
    public class RefuseGuildEntryResultFactory
    {
        public static RefuseGuildEntryResult Make(App.Models.RefuseGuildEntryResult dto)
        {
            var isSuccess = dto.isSuccess;
            if (dto.error is null)
                return new RefuseGuildEntryResult(isSuccess);
        
            var error = dto.error;
            var id = error.id;
            var code = error.code;
            var message = error.message;
            // Error takes code and message before id.
            var errorDomain = new Error(code, message, id);
            
            return new RefuseGuildEntryResult(isSuccess, errorDomain);
        }
        
        /// <summary>
        /// Uses the same steps as the single-refusal overload, so any change to one should be made
        /// to both.
        /// </summary>
        public static RefuseGuildEntryResult Make(App.Models.AllRefuseGuildEntryResult dto)
        {
            var isSuccess = dto.isSuccess;
            if (dto.error is null)
                return new RefuseGuildEntryResult(isSuccess);
        
            var error = dto.error;
            var id = error.id;
            var code = error.code;
            var message = error.message;
            var errorDomain = new Error(code, message, id);
            
            return new RefuseGuildEntryResult(isSuccess, errorDomain);
        }
    }
}
