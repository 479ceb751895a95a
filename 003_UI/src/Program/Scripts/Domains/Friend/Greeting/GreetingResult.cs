/*
 * Holds the outcome of sending or receiving greetings: AP before and after recovery, the number of
 * greetings that succeeded, a success flag and an Error. Type turns the flag and the error code
 * into a GreetingResultType that callers can branch on.
 */
using Program.Scripts.Domains.Errors;

namespace Program.Scripts.Domains.Friend.Greeting
{
    public class GreetingResult
    {
        private const uint ERROR_CODE_ALREADY_MAX_AP_SEND = 10402;
        private const uint ERROR_CODE_ALREADY_MAX_AP_RECEIVE = 10405;
        private const uint ERROR_CODE_ALREADY_REACH_LIMIT = 10403;
        private const uint ERROR_CODE_ALREADY_SENT = 10404;
        private const uint ERROR_CODE_INCAPABILITY_RECEIVABLE = 10406;

        public GreetingResult(int beforeRecoverAP, int afterRecoverAP, int successCount, bool isSuccess)
        {
            BeforeRecoverAP = beforeRecoverAP;
            AfterRecoverAP = afterRecoverAP;
            SuccessCount = successCount;
            IsSuccess = isSuccess;
            var message = string.Empty;
            // This constructor gives Error code 0 and empty strings, so a result built here with
            // isSuccess false reports Unknown.
            uint code = 0;
            var extra = string.Empty;
            Error = new Error(code, extra, message);
        }
        
        public GreetingResult(Error error, int beforeRecoverAp, int afterRecoverAp, int successCount, bool isSuccess)
        {
            Error = error;
            BeforeRecoverAP = beforeRecoverAp;
            AfterRecoverAP = afterRecoverAp;
            SuccessCount = successCount;
            IsSuccess = isSuccess;
        }
        public int BeforeRecoverAP { get; private set; }
        public int AfterRecoverAP { get; private set; }
        public int SuccessCount { get; private set; }
        /// <summary>
        /// Computed on each read; for example, before 20 and after 50 gives 30.
        /// </summary>
        public int RecoverAP => AfterRecoverAP - BeforeRecoverAP;
        public bool IsSuccess { get; }

        public Error Error { get; }

        public GreetingResultType Type
        {
            get
            {
                // Success wins over any error code. Otherwise each of the five codes 10402 to
                // 10406 maps to its own type, and any other code, including 0, gives Unknown.
                if (IsSuccess) return GreetingResultType.Success;
                if (Error.Code.Equals(ERROR_CODE_ALREADY_MAX_AP_SEND)) return GreetingResultType.AlreadyMaxAPSend;
                if (Error.Code.Equals(ERROR_CODE_ALREADY_MAX_AP_RECEIVE)) return GreetingResultType.AlreadyMaxAPReceive;
                if (Error.Code.Equals(ERROR_CODE_ALREADY_SENT)) return GreetingResultType.AlreadySent;
                if (Error.Code.Equals(ERROR_CODE_ALREADY_REACH_LIMIT)) return GreetingResultType.ReachedLimit;
                if (Error.Code.Equals(ERROR_CODE_INCAPABILITY_RECEIVABLE)) return GreetingResultType.IncapabilityReceivable;
                return GreetingResultType.Unknown;
            }
        }
    }
}
