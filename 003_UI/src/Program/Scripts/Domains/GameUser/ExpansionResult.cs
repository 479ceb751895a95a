/*
 * Carries the result of a possession-capacity expansion request: a success flag, the resulting
 * capacity and an Error. Type maps that state to an ExpansionResultType. The success flag wins
 * first; after that, only the error code decides the result.
 */
namespace Program.Scripts.Domains.GameUser
{
    using Program.Scripts.Domains.Errors;

    /// <summary>
    /// 拡張結果クラス
    /// </summary>
    public class ExpansionResult
    {
        /// <summary>
        /// Same numeric value as the gacha not-enough-credit code. It is the only code that Type
        /// maps to something other than Unknown.
        /// </summary>
        const uint ERROR_CODE_NOT_ENOUGH_CURRENCIES = 14002;

        /// <summary>
        /// 拡張結果クラスのコンストラクタ
        /// </summary>
        /// <param name="isSuccess">キャラクター拡張の有無</param>
        /// <param name="maxPossessionCount">保有キャラクターの最大数</param>
        /// <param name="error">エラー</param>
        public ExpansionResult(
          bool isSuccess,
          int maxPossessionCount,
          Error error
        )
        {
            this.IsSuccess = isSuccess;
            this.Capacity = maxPossessionCount;
            this.Error = error;
        }

        /// <summary>
        /// 拡張結果クラスのコンストラクタ2
        /// </summary>
        /// <param name="isSuccess">キャラクター拡張の有無</param>
        /// <param name="maxPossessionCount">保有キャラクターの最大数</param>
        public ExpansionResult(
        bool isSuccess,
        int maxPossessionCount
        )
        {
            // Builds an Error with code 0 so that Error is never null and Type can always read
            // Code. Code 0 falls into the default branch, so creating this with isSuccess false
            // gives Unknown.
            this.IsSuccess = isSuccess;
            this.Capacity = maxPossessionCount;
            var message = string.Empty;
            uint errorCode = 0;
            var apiName = string.Empty;
            this.Error = new Error(errorCode, apiName, message);
        }

        /// <summary>
        /// キャラクター拡張の有無を取得します。
        /// </summary>
        public bool IsSuccess { get; }
        /// <summary>
        /// エラー情報
        /// </summary>
        public Error Error { get; private set; }

        /// <summary>
        /// 拡張結果の種類を取得します。
        /// </summary>
        public ExpansionResultType Type
        {
            get
            {
                // Success returns early, so any Error passed together with isSuccess true is
                // ignored by Type.
                if (this.IsSuccess)
                {
                    return ExpansionResultType.Success;
                }
                switch (this.Error.Code)
                {
                    case ERROR_CODE_NOT_ENOUGH_CURRENCIES:
                        return ExpansionResultType.NotEnoughCurrencies;
                    default:
                        return ExpansionResultType.Unknown;
                }
            }
        }

        /// <summary>
        /// 保有キャラクターの最大数
        /// </summary>
        public int Capacity { get; }
    }
}
