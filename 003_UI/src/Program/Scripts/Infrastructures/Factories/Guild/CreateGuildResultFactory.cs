/*
 * Maps a create-guild response onto the domain result. The success flag is copied on both paths,
 * and an Error is attached only when the response carries one.
 */
using Program.Scripts.Domains.Errors;
using Program.Scripts.Domains.Guild;

namespace Program.Scripts.Infrastructures.Factories.Guild
{
    public static class CreateGuildResultFactory
    {
        public static CreateGuildResult Make(App.Models.CreateGuildResult dto)
        {
            var isSuccess = dto.isSuccess;
            if (dto.error is null)
                return new CreateGuildResult(isSuccess);
        
            var error = dto.error;
            var id = error.id;
            var code = error.code;
            var message = error.message;
            // The constructor order is code, message, id, not the read order.
            var errorDomain = new Error(code, message, id);
            
            return new CreateGuildResult(isSuccess, errorDomain);
        }
    }
}
