// Stand-in for the game's server: a refusal, answered with its HTTP status code and an empty body, or the error code
// the client reads from it (UnityWebRequestErrorException.ErrorModels).
using System;

namespace GameServer
{
    public class ApiError : Exception
    {
        public int Status { get; private set; }

        /// <summary>The error code sent in the body as an App.Models.Error, or 0 for an empty body.</summary>
        public uint Code { get; private set; }

        public ApiError(int status, string message, uint code = 0) : base(message)
        {
            Status = status;
            Code = code;
        }

        // The codes the client's error handling tells apart (ErrorPopupController, IsNotRetryStatus).
        public static ApiError BadRequest(string why) { return new ApiError(400, why); }
        public static ApiError Unauthorized(string why) { return new ApiError(401, why); }
        public static ApiError PaymentRequired(string why) { return new ApiError(402, why); }
        public static ApiError NotFound(string why) { return new ApiError(404, why); }
        // A value the rules don't accept (a name too long...): 406 is one the client doesn't retry.
        public static ApiError NotAcceptable(string why) { return new ApiError(406, why); }
        public static ApiError Conflict(string why) { return new ApiError(409, why); }
        public static ApiError PreconditionFailed(string why, uint code = 0) { return new ApiError(412, why, code); }
    }
}
