/*
 * Carries the server's answer to a receive-payment request: a success flag, plus a code and a
 * message that describe the outcome.
 */
namespace Program.Scripts.Domains.Payment
{
    public class ReceivePaymentResult
    {
        public ReceivePaymentResult(bool isSuccess, string code, string message)
        {
            IsSuccess = isSuccess;
            Code = code;
            Message = message;
        }

        public bool IsSuccess { get; private set; }
        public string Code { get; private set; }
        public string Message { get; private set; }
    }
}
