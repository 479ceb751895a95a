/*
 * Maps an entry-cancel reply to a CacnelGuildEntryResultType: Success when the flag is set,
 * EntryDoesNotExist for code 11013, otherwise Unknown.
 */
using Program.Scripts.Domains.Errors;
using System;

namespace Program.Scripts.Domains.Guild.GuildJoinRequest
{
    public class CancelGuildEntryResult
    {
        private const uint ERROR_CODE_ENTRY_DOES_NOT_EXIST = 11013;

        /// <summary>
        /// Pass a non-null error when isSuccess is false; Type reads its Code.
        /// </summary>
        public CancelGuildEntryResult(bool isSuccess, Error error)
        {
            IsSuccess = isSuccess;
            Error = error;
        }

        public CancelGuildEntryResult(bool isSuccess)
        {
            IsSuccess = isSuccess;
            // Code 0 here keeps Error non-null for Type and matches no constant.
            Error = new Error(0, string.Empty, string.Empty);
        }

        public bool IsSuccess { get; }

        public Error Error { get; private set; }

        public CacnelGuildEntryResultType Type {
            get
            {
                if (IsSuccess)
                    return CacnelGuildEntryResultType.Success;
                if (Error.Code.Equals(ERROR_CODE_ENTRY_DOES_NOT_EXIST))
                    return CacnelGuildEntryResultType.EntryDoesNotExist;
                return CacnelGuildEntryResultType.Unknown;
            }
        }
    }
}
