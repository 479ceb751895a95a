/*
 * Turns both the single and the cancel-all scout responses into one CancelScoutResult type. Each
 * overload copies the success flag and attaches an Error only when one is present, so callers
 * cannot tell the two apart afterwards.
 */
using Program.Scripts.Domains.Errors;
using Program.Scripts.Domains.Guild.GuildScout;

namespace Program.Scripts.Infrastructures.Factories.Guild.Scout
{
    public class CancelScoutResultFactory
    {
        public static CancelScoutResult Make(App.Models.AbandonScoutResult dto)
        {
            var isSuccess = dto.isSuccess;
            if (dto.error is null)
                return new CancelScoutResult(isSuccess);
        
            var error = dto.error;
            var id = error.id;
            var code = error.code;
            var message = error.message;
            // Error takes code and message before id.
            var errorDomain = new Error(code, message, id);
            
            return new CancelScoutResult(isSuccess, errorDomain);
        }
        
        /// <summary>
        /// Uses the same steps as the single overload above, so any change to one should be made to
        /// both.
        /// </summary>
        public static CancelScoutResult Make(App.Models.AllAbandonScoutResult dto)
        {
            var isSuccess = dto.isSuccess;
            if (dto.error is null)
                return new CancelScoutResult(isSuccess);
        
            var error = dto.error;
            var id = error.id;
            var code = error.code;
            var message = error.message;
            var errorDomain = new Error(code, message, id);
            
            return new CancelScoutResult(isSuccess, errorDomain);
        }
    }
}
