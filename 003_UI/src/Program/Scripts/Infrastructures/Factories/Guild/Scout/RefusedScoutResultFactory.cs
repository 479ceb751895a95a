/*
 * Turns both the single and the refuse-all scout responses into one RefusedScoutResult type. Each
 * overload copies the success flag and attaches an Error only when the response carries one, so
 * the result does not record which refusal was made.
 */
using Program.Scripts.Domains.Errors;
using Program.Scripts.Domains.Guild.GuildScout;

namespace Program.Scripts.Infrastructures.Factories.Guild.Scout
{
    public class RefusedScoutResultFactory
    {
        public static RefusedScoutResult Make(App.Models.RefusedScoutResult dto)
        {
            var isSuccess = dto.isSuccess;
            if (dto.error is null)
                return new RefusedScoutResult(isSuccess);
        
            var error = dto.error;
            var id = error.id;
            var code = error.code;
            var message = error.message;
            // Error takes code and message before id.
            var errorDomain = new Error(code, message, id);
            
            return new RefusedScoutResult(isSuccess, errorDomain);
        }
        
        /// <summary>
        /// Uses the same steps as the single-refusal overload, so any change to one should be made
        /// to both.
        /// </summary>
        public static RefusedScoutResult Make(App.Models.AllRefusedScoutResult dto)
        {
            var isSuccess = dto.isSuccess;
            if (dto.error is null)
                return new RefusedScoutResult(isSuccess);
        
            var error = dto.error;
            var id = error.id;
            var code = error.code;
            var message = error.message;
            var errorDomain = new Error(code, message, id);
            
            return new RefusedScoutResult(isSuccess, errorDomain);
        }
    }
}
