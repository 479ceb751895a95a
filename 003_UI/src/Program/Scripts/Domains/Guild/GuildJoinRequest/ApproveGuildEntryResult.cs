/*
 * Maps a join-approval reply to an ApproveGuildEntryResultType from its success flag and error
 * code.
 */
using Program.Scripts.Domains.Errors;
using System;

namespace Program.Scripts.Domains.Guild.GuildJoinRequest
{
    public class ApproveGuildEntryResult
    {
        private const uint ERROR_CODE_MAX_MEMBER_COUNT_REACHED = 11012;
        private const uint ERROR_CODE_ENTRY_DOES_NOT_EXIST = 11013;

        /// <summary>
        /// error must be non-null when isSuccess is false, as Type reads Error.Code.
        /// </summary>
        public ApproveGuildEntryResult(bool isSuccess, Error error)
        {
            IsSuccess = isSuccess;
            Error = error;
        }

        public ApproveGuildEntryResult(bool isSuccess)
        {
            IsSuccess = isSuccess;
            // Success results get a code-0 Error so Type never dereferences null on this path.
            Error = new Error(0, string.Empty, string.Empty);
        }

        public bool IsSuccess { get; }
        public Error Error { get; private set; }
        public ApproveGuildEntryResultType Type {
            get
            {
                if (IsSuccess)
                {
                    return ApproveGuildEntryResultType.Success;
                }
                // The outer test admits only 11012 or 11013 and the inner one splits them: code
                // 11013 gives EntryDoesNotExist, 11012 gives alreadyMaxMemberCount, any other code
                // Unknown.
                if (Error.Code.Equals(ERROR_CODE_MAX_MEMBER_COUNT_REACHED) || Error.Code.Equals(ERROR_CODE_ENTRY_DOES_NOT_EXIST))
                {
                    if (Error.Code.Equals(ERROR_CODE_ENTRY_DOES_NOT_EXIST))
                    {
                        return ApproveGuildEntryResultType.EntryDoesNotExist;
                    }
                    else
                    {
                        return ApproveGuildEntryResultType.alreadyMaxMemberCount;
                    }
                }
                return ApproveGuildEntryResultType.Unknown;
            }
        }
    }
}
