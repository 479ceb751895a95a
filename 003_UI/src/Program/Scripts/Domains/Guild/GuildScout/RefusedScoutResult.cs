/*
 * Holds the result of refusing one scout or all of them. Type checks success first. It then maps
 * the scout-not-exist code to ScoutDeleted and the guild-deleted code to GuildDeleted. Any other
 * code, including the 0 set by the one-argument constructor, gives Unknown.
 */
using Program.Scripts.Domains.Errors;

namespace Program.Scripts.Domains.Guild.GuildScout
{
    public class RefusedScoutResult
    {
        public RefusedScoutResult(bool isSuccess, Error error)
        {
            IsSuccess = isSuccess;
            Error = error;
        }
        public RefusedScoutResult(bool isSuccess)
        {
            IsSuccess = isSuccess;
            var notSetMessage = string.Empty;
            uint noCode = default;
            var noResult = string.Empty;
            Error = new Error(noCode,noResult,notSetMessage);
        }
        public bool IsSuccess { get; }
        public Error Error { get; private set; }
        public RefusedScoutResultType Type
        {
            get
            {
                if (IsSuccess)
                {
                    return RefusedScoutResultType.Success;
                }
                if (Error.Code.Equals(ERROR_CODE_SCOUT_NOT_EXIST))
                {
                    return RefusedScoutResultType.ScoutDeleted;
                }
                if (Error.Code.Equals(ERROR_CODE_GUILD_DELETED))
                {
                    return RefusedScoutResultType.GuildDeleted;
                }
                return RefusedScoutResultType.Unknown;
            }
        }
        
        /// <summary>
        /// Has the same value as the scout-not-exist constant in ApprovedScoutResult and
        /// CancelScoutResult; each class keeps its own copy.
        /// </summary>
        private const uint ERROR_CODE_SCOUT_NOT_EXIST = 40403;
        private const uint ERROR_CODE_GUILD_DELETED = 11016;
    }
}
