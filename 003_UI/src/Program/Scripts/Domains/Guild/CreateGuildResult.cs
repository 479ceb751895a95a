/*
 * Wraps a guild creation reply as a success flag plus an Error, and Type maps them to a
 * CreateGuildResultType: success first, then the two known error codes, otherwise Unknow.
 */
using Program.Scripts.Domains.Errors;

namespace Program.Scripts.Domains.Guild
{
    /// <summary>
    /// ギルドの生成結果
    /// </summary>
    public class CreateGuildResult
    {
        private const uint ERROR_CODE_ALREADY_BELONGS = 11001;
        private const uint ERROR_CODE_DUPLICATE_GUILD_NAME = 11002;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CreateGuildResult(bool isSuccess, Error error)
        {
            IsSuccess = isSuccess;
            Error = error;
        }

        public CreateGuildResult(bool isSuccess)
        {
            IsSuccess = isSuccess;
            // Gives success results an Error with code 0 so Type can read Error.Code without a
            // null check; code 0 matches neither constant.
            Error = new Error(0, string.Empty, string.Empty);
        }

        /// <summary>
        /// 処理に成功しているかどうか
        /// </summary>
        public bool IsSuccess { get; }

        public Error Error { get; private set; }

        /// <summary>
        /// 生成結果のタイプ
        /// </summary>
        public CreateGuildResultType Type
        {
            get
            {
                if (IsSuccess)
                    return CreateGuildResultType.Success;
                // Checked only when IsSuccess is false; e.g. code 11002 falls past this test and
                // yields DuplicateGuildName.
                if(Error.Code.Equals(ERROR_CODE_ALREADY_BELONGS))
                    return CreateGuildResultType.AlreadyBelongs;
                if(Error.Code.Equals(ERROR_CODE_DUPLICATE_GUILD_NAME))
                    return CreateGuildResultType.DuplicateGuildName;
                return CreateGuildResultType.Unknow;
            }
        }
    }
}
