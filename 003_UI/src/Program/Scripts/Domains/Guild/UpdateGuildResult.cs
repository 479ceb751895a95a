/*
 * Carries the outcome of a guild update: the resulting IGuild, a success flag and an Error. Type
 * reduces these to one of three cases: success, the name-exists case recognised by
 * ERROR_CODE_EXISTS_NAME, or unknown. The two-argument constructor fills Error with a blank one so
 * that Type can read Error.Code.
 */
using Program.Scripts.Domains.Errors;

namespace Program.Scripts.Domains.Guild
{
    public class UpdateGuildResult
    {
        private const uint ERROR_CODE_EXISTS_NAME = 11025;
        
        /// <summary>
        /// When isSuccess is false, error must not be null, because Type then reads Error.Code.
        /// </summary>
        public UpdateGuildResult(
            IGuild guild,
            bool isSuccess, 
            Error error)
        {
            IsSuccess = isSuccess;
            Error = error;
            Guild = guild;
        }
        
        public UpdateGuildResult(
            IGuild guild,
            bool isSuccess)
        {
            IsSuccess = isSuccess;
            Guild = guild;

            var errorTitle = string.Empty;
            uint errorCode = 0;
            var errorSub = string.Empty;
            Error = new Error(errorCode, errorSub, errorTitle);
        }
        
        public bool IsSuccess { get; private set; }
        public IGuild Guild { get; private set; }
        public Error Error { get; private set; }

        /// <summary>
        /// Success wins even when an error is present. For example, a failed result with code 11025
        /// gives ExistsName, and one with code 0 gives Unknown.
        /// </summary>
        public UpdateGuildResultType Type
        {
            get
            {
                if (IsSuccess)
                {
                    return UpdateGuildResultType.Success;
                }
                
                if (Error.Code.Equals(ERROR_CODE_EXISTS_NAME))
                {
                    return UpdateGuildResultType.ExistsName;
                }
                
                return UpdateGuildResultType.Unknown;
            }
        }
    }
}
