/*
 * Maps a greeting result message to the domain GreetingResult, carrying the AP before and after
 * recovery, the success count and the success flag, each count cast to int.
 */
using Program.Scripts.Domains.Errors;
using Program.Scripts.Domains.Friend.Greeting;
using Program.Scripts.Extensions;
using AppModels = App.Models;

namespace Program.Scripts.Infrastructures.Factories.Friend.Greeting
{
    public static class GreetingResultFactory
    {
        public static GreetingResult Make(AppModels.GreetingResult dto)
        {
            var isSuccess = dto.isSuccess;
            if (dto.error == null)
            {
                return new GreetingResult((int)dto.beforeRecoverAP, (int)dto.afterRecoverAP, (int)dto.successCount, dto.isSuccess);
            }
            else
            {
                // With an error present, the same counts and flag are passed along with an Error
                // built from its code, message and id.
                var error = new Domains.Errors.Error(dto.error.code, dto.error.message, dto.error.id);
                return new GreetingResult(error, (int)dto.beforeRecoverAP, (int)dto.afterRecoverAP, (int)dto.successCount, isSuccess);
            }
        }
    }
}
