/*
 * Holds the result of removing a member from a guild: a success flag, the member list that comes
 * back with it, and an error. Type turns these into an enum.
 */
using Program.Scripts.Domains.Errors;

namespace Program.Scripts.Domains.Guild.GuildMembers
{
    public class DeleteGuildMemberResult
    {
        public DeleteGuildMemberResult(bool isSuccess,IGuildMembers guildMembers, Error error)
        {
            IsSuccess = isSuccess;
            GuildMembers = guildMembers;
            Error = error;
        }
        /// <summary>
        /// When the caller gives no error, Error is built with code 0 and two empty strings, so
        /// this constructor never leaves Error null.
        /// </summary>
        public DeleteGuildMemberResult(bool isSuccess, IGuildMembers guildMembers)
        {
            IsSuccess = isSuccess;
            GuildMembers = guildMembers;
            var notSetMessage = string.Empty;
            uint noCode = default;
            var noResult = string.Empty;
            Error = new Error(noCode,noResult,notSetMessage);
        }
        public bool IsSuccess { get; private set; }
        public IGuildMembers GuildMembers { get; private set; }
        public Error Error { get; private set; }
        public DeleteGuildMemberResultType Type
        {
            get
            {
                // Only the flag decides Type. Any failure is Unknown, whatever Error.Code holds.
                if (IsSuccess)
                {
                    return DeleteGuildMemberResultType.Success;
                }

                return DeleteGuildMemberResultType.Unknown;
            }
        }
    }
}
