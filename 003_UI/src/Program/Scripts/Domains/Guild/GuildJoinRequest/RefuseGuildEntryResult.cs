/*
 * Maps a refusal reply to a RefuseGuildEntryResultType: Success on the flag, EntryDoesNotExist for
 * code 11013, Unknown otherwise.
 */
using Program.Scripts.Domains.Errors;
using System;

namespace Program.Scripts.Domains.Guild.GuildJoinRequest
{
    public class RefuseGuildEntryResult
    {
        private const uint ERROR_CODE_ENTRY_DOES_NOT_EXIST = 11013;

        /// <summary>
        /// error must be non-null when isSuccess is false.
        /// </summary>
        public RefuseGuildEntryResult(bool isSuccess, Error error)
        {
            IsSuccess = isSuccess;
            Error = error;
        }

        public RefuseGuildEntryResult(bool isSuccess)
        {
            IsSuccess = isSuccess;
            // A code-0 Error lets Type read Error.Code on success without a null check, and 0
            // matches no constant.
            Error = new Error(0, string.Empty, string.Empty);
        }

        public bool IsSuccess { get; }
        public Error Error { get; private set; }
        public RefuseGuildEntryResultType Type
        {
            get
            {
                if (IsSuccess)
                    return RefuseGuildEntryResultType.Success;
                if (Error.Code.Equals(ERROR_CODE_ENTRY_DOES_NOT_EXIST))
                    return RefuseGuildEntryResultType.EntryDoesNotExist;
                return RefuseGuildEntryResultType.Unknown;
            }
        }
    }
}
