/*
 * Maps a guild-deletion response onto the domain result. The success flag is copied on both paths,
 * and an Error is attached only when the response carries one.
 */
using Program.Scripts.Domains.Errors;
using Program.Scripts.Domains.Guild;

namespace Program.Scripts.Infrastructures.Factories.Guild
{
    public static class DeleteGuildResultFactory
    {
        public static DeleteGuildResult Make(App.Models.DeleteGuildResult dto)
        {
            var isSuccess = dto.isSuccess;
            if (dto.error is null)
                return new DeleteGuildResult(isSuccess);
        
            var error = dto.error;
            var id = error.id;
            var code = error.code;
            var message = error.message;
            // Error takes code and message before id.
            var errorDomain = new Error(code, message, id);
            
            return new DeleteGuildResult(isSuccess, errorDomain);
        }
    }
}
