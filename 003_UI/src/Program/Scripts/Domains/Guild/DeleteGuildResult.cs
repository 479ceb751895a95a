/*
 * Turns a guild dissolution reply into a DeleteGuildResultType, testing IsSuccess first and then
 * the two error codes in order.
 */
using Program.Scripts.Domains.Errors;
using System;

namespace Program.Scripts.Domains.Guild
{
    public class DeleteGuildResult
    {
        private const uint ERROR_CODE_ALREADY_DISSOLUTION = 11016;
        private const uint ERROR_CODE_NOT_TO_BE_MASTER = 11017;

        /// <summary>
        /// When isSuccess is false, error must not be null, because Type reads Error.Code.
        /// </summary>
        public DeleteGuildResult(bool isSuccess, Error error)
        {
            IsSuccess = isSuccess;
            Error = error;
        }

        public DeleteGuildResult(bool isSuccess)
        {
            IsSuccess = isSuccess;
            // Code 0 matches no constant, so a false flag through this constructor yields Unknown.
            Error = new Error(0, string.Empty, string.Empty);
        }

        public bool IsSuccess { get; private set; }
        public Error Error { get; private set; }

        public DeleteGuildResultType Type
        {
            get
            {
                if (IsSuccess)
                {
                    return DeleteGuildResultType.Success;
                }
                // For example code 11017 fails this test and maps to NotToBeMaster below; any
                // other unlisted code gives Unknown.
                if (Error.Code.Equals(ERROR_CODE_ALREADY_DISSOLUTION))
                {
                    return DeleteGuildResultType.AlreadyDissolution;
                }
                if (Error.Code.Equals(ERROR_CODE_NOT_TO_BE_MASTER))
                {
                    return DeleteGuildResultType.NotToBeMaster;
                }
                return DeleteGuildResultType.Unknown;
            }
        }
    }
}
