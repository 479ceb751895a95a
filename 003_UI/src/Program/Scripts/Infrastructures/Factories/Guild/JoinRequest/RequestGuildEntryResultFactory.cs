/*
 * Maps a join-request response onto the domain result. The success flag and the approval value are
 * copied on both paths, and an Error is attached only when the response carries one.
 */
using Program.Scripts.Domains.Errors;
using Program.Scripts.Domains.Guild.GuildJoinRequest;

namespace Program.Scripts.Infrastructures.Factories.Guild.JoinRequest
{
    public static class RequestGuildEntryResultFactory
    {
        public static Domains.Guild.GuildJoinRequest.RequestGuildEntryResult Make(App.Models.RequestGuildEntryResult dto)
        {
            var isSuccess = dto.isSuccess;
            var approval = dto.approval;
            if (dto.error is null)
                return new RequestGuildEntryResult(isSuccess, approval);
        
            var error = dto.error;
            var id = error.id;
            var code = error.code;
            var message = error.message;
            var errorDomain = new Error(code, message, id);
            
            // With an error, the constructor takes the error before approval. That differs from
            // the two-argument success form.
            return new RequestGuildEntryResult(isSuccess, errorDomain, approval);
        }
    }
}
