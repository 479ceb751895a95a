/*
 * Holds the result of cancelling one or all scouts sent by a guild. Type returns Success, then
 * ScountDoesNotExist when Error.Code equals the scout-not-exist constant, and Unknown for every
 * other failure.
 */
using Program.Scripts.Domains.Errors;

namespace Program.Scripts.Domains.Guild.GuildScout
{
    public class CancelScoutResult
    {
        public CancelScoutResult(bool isSuccess, Error error)
        {
            IsSuccess = isSuccess;
            Error = error;
        }
        /// <summary>
        /// Fills Error with code 0 and empty strings, so any failure built this way is classed as
        /// Unknown.
        /// </summary>
        public CancelScoutResult(bool isSuccess)
        {
            IsSuccess = isSuccess;
            var notSetMessage = string.Empty;
            uint noCode = default;
            var noResult = string.Empty;
            Error = new Error(noCode,noResult,notSetMessage);
        }
        public bool IsSuccess { get; }
        public Error Error { get; private set; }

        public CancelScoutResultType Type
        {
            get
            {
                if (IsSuccess)
                {
                    return CancelScoutResultType.Success;
                }
                if (Error.Code.Equals(ERROR_CODE_SCOUT_NOT_EXIST))
                {
                    return CancelScoutResultType.ScountDoesNotExist;
                }

                return CancelScoutResultType.Unknown;
            }
        }

        private const uint ERROR_CODE_SCOUT_NOT_EXIST = 40403;
    }
}
