/*
 * Maps a guild member change reply to a ChangeGuildResultType: success first, then a switch over
 * the error code for five known codes, everything else Unknown. Codes 11016 and 11017 also appear
 * in DeleteGuildResult but map here to this class's own enum values.
 */
using Program.Scripts.Domains.Errors;
using System;

namespace Program.Scripts.Domains.Guild.GuildMembers
{
    public class ChangeGuildResult
    {
        private const uint ERROR_CODE_ALREADY_DISSOLUTION = 1003;

        //退会を進めている人がマスターを譲ろうとしている
        //サーバでもハンドリング可能
        private const uint ERROR_CODE_TARGET_PLAYER_ALREADY_LEAVING = 11018;

        //すでにギルドマスターが存在する
        private const uint ERROR_CODE_TARGET_PLAYER_ALREADY_MASTER = 11019;

        //マスターを譲ろうとしてる人がギルドマスターではない
        private const uint ERROR_CODE_NOT_TO_BE_MASTER = 11017;

        //退会を進めている人がマスターを譲ろうとしている
        //退会を進めているメンバーはサブマスに選出できない
        private const uint ERROR_CODE_ALREADY_LEAVING = 11020;

        //自分のいるギルドが解散する
        
        private const uint ERROR_CODE_ALREADY_DISOLVE = 11016;
        
        /// <param name="isSuccess">成否</param>
        /// <param name="error">エラー情報</param>
        public ChangeGuildResult(bool isSuccess,Error error)
        {
            // error must be non-null when isSuccess is false, because Type switches on Error.Code.
            IsSuccess = isSuccess;
            Error = error;
        }

        /// <summary>
        /// 成功用コンストラクタ
        /// </summary>
        /// <param name="isSuccess">成否</param>
        public ChangeGuildResult(bool isSuccess)
        {
            IsSuccess = isSuccess;
            // Success results get a code-0 Error, which no case matches, so Type can read
            // Error.Code without a null check.
            Error = new Error(0, string.Empty, string.Empty);
        }

        /// 成否
        public bool IsSuccess { get; private set; }

        /// <summary>
        /// エラー情報
        /// </summary>
        public Error Error { get; private set; }

        public ChangeGuildResultType Type
        {
            get
            {
                if (IsSuccess)
                {
                    return ChangeGuildResultType.Success;
                }
                // Reached only when IsSuccess is false. E.g. code 11019 gives
                // TargetPlayerAlreadyMaster, 11020 gives AlreadyLeaving, and code 0 or any
                // unlisted code gives Unknown.
                switch (Error.Code)
                {
                    case ERROR_CODE_TARGET_PLAYER_ALREADY_LEAVING:
                        return ChangeGuildResultType.TargetPlayerAlreadyLeaving;
                    case ERROR_CODE_TARGET_PLAYER_ALREADY_MASTER:
                        return ChangeGuildResultType.TargetPlayerAlreadyMaster;
                    case ERROR_CODE_NOT_TO_BE_MASTER:
                        return ChangeGuildResultType.NotToBeMaster;
                    case ERROR_CODE_ALREADY_LEAVING:
                        return ChangeGuildResultType.AlreadyLeaving;
                    case ERROR_CODE_ALREADY_DISOLVE:
                        return ChangeGuildResultType.AlreadyDisolve;
                    default:
                        return ChangeGuildResultType.Unknown;
                }
            }
        }
    }
}
