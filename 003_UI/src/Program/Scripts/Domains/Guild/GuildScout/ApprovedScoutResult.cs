/*
 * Holds the result of approving a scout and turns it into an ApprovedScoutResultType. Success is
 * checked first. A failure is then classified by comparing Error.Code with the two constants
 * below, and any other code gives Unknown.
 */
using Program.Scripts.Domains.Errors;

namespace Program.Scripts.Domains.Guild.GuildScout
{
    public class ApprovedScoutResult
    {
        public ApprovedScoutResult(bool isSuccess, Error error)
        {
            IsSuccess = isSuccess;
            Error = error;
        }
        /// <summary>
        /// Error gets code 0, which matches neither constant, so a failure built this way is
        /// Unknown.
        /// </summary>
        public ApprovedScoutResult(bool isSuccess)
        {
            IsSuccess = isSuccess;
            var notSetMessage = string.Empty;
            uint noCode = default;
            var noResult = string.Empty;
            Error = new Error(noCode,noResult,notSetMessage);
        }
        public bool IsSuccess { get; }
        public Error Error { get; private set; }
        public ApprovedScoutResultType Type
        {
            get
            {
                if (IsSuccess)
                {
                    return ApprovedScoutResultType.Success;
                }

                // Example: a failure with code 11006 does not match here and returns
                // AlreadyMaxGuildMember at the next check.
                if (Error.Code.Equals(ERROR_CODE_SCOUT_NOT_EXIST))
                {
                    return ApprovedScoutResultType.ScoutNotExist;
                }

                if (Error.Code.Equals(ERROR_CODE_ALREADY_MAX_GUILD_MEMBER))
                {
                    return ApprovedScoutResultType.AlreadyMaxGuildMember;
                }

                return ApprovedScoutResultType.Unknown;
            }
        }

        private const uint ERROR_CODE_ALREADY_MAX_GUILD_MEMBER = 11006;
        private const uint ERROR_CODE_SCOUT_NOT_EXIST = 40403;
    }
}
