/*
 * Maps a join-application reply to a RequestedGuildEntryResultType and carries, beside the success
 * flag, an IsApproval flag that Type never reads. Type tests IsSuccess first, then the five error
 * codes in turn, and falls back to Unknown.
 */
using Program.Scripts.Domains.Errors;

namespace Program.Scripts.Domains.Guild.GuildJoinRequest
{
    public class RequestGuildEntryResult
    {
        private const uint ERROR_CODE_ALREADY_DISBANDED = 11007;
        private const uint ERROR_CODE_ALREADY_GUILD_MEMBER = 11008;
        private const uint ERROR_CODE_MAX_ENTRY_COUNT_REACHED = 11009;
        private const uint ERROR_CODE_MAX_ENTRY_COUNT_REACHED_OF_GUILD = 11010;
        private const uint ERROR_CODE_ALREADY_MAX_MEMBER_COUNT = 11011;

        /// <summary>
        /// error must be non-null when isSuccess is false, since Type reads Error.Code.
        /// </summary>
        public RequestGuildEntryResult(bool isSuccess, Error error, bool isApproval)
        {
            IsSuccess = isSuccess;
            Error = error;
            IsApproval = isApproval;
        }

        /// <summary>
        /// For success replies: the Error gets code 0, which none of the five constants match.
        /// </summary>
        public RequestGuildEntryResult(bool isSuccess, bool isApproval)
        {
            IsSuccess = isSuccess;
            IsApproval = isApproval;
            Error = new Error(0, string.Empty, string.Empty);
        }

        /// <summary>
        /// 処理に成功しているかどうか
        /// </summary>
        public bool IsSuccess { get; }

        /// <summary>
        /// サーバーから払い出しされたものの承認基準を満たしてるかどうか
        /// </summary>
        public bool IsApproval { get; }

        public Error Error { get; private set; }

        public RequestedGuildEntryResultType Type
        {
            get
            {
                // A true IsSuccess wins whatever the Error holds. Otherwise, for example, code
                // 11010 skips the first three tests and gives alreadyMaxEntryCountOfGuild, while
                // 11009 stops one test earlier at alreadyMaxEntryCount.
                if (IsSuccess)
                    return RequestedGuildEntryResultType.Success;
                if (Error.Code.Equals(ERROR_CODE_ALREADY_DISBANDED))
                    return RequestedGuildEntryResultType.AlreadyDisbanded;
                if (Error.Code.Equals(ERROR_CODE_ALREADY_GUILD_MEMBER))
                    return RequestedGuildEntryResultType.alreadyGuildMember;
                if (Error.Code.Equals(ERROR_CODE_MAX_ENTRY_COUNT_REACHED))
                    return RequestedGuildEntryResultType.alreadyMaxEntryCount;
                if (Error.Code.Equals(ERROR_CODE_MAX_ENTRY_COUNT_REACHED_OF_GUILD))
                    return RequestedGuildEntryResultType.alreadyMaxEntryCountOfGuild;
                if (Error.Code.Equals(ERROR_CODE_ALREADY_MAX_MEMBER_COUNT))
                    return RequestedGuildEntryResultType.alreadyMaxMemberCount;
                return RequestedGuildEntryResultType.Unknown;
            }
        }
    }
}
