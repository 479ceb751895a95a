/*
 * Classifies HTTP status codes: IsNotRetryStatus picks the five codes on which OnErrorRetry stops
 * at once, and IsTimeOut picks the timeout codes.
 */
using System.Net;

namespace Program.Scripts.Extensions
{
    public static class HttpStatusCodeExtension
    {
        public static bool IsNotRetryStatus(this HttpStatusCode code)
        {
            return code == HttpStatusCode.ServiceUnavailable
                   || code == HttpStatusCode.Unauthorized
                   || code == HttpStatusCode.Conflict
                   || code == HttpStatusCode.NotAcceptable
                   || code == HttpStatusCode.PreconditionFailed;
        }

        public static bool IsTimeOut(this HttpStatusCode code)
        {
            // A zero status code also counts as a timeout.
            return code.ToInt() == 0
                   || code == HttpStatusCode.RequestTimeout
                   || code == HttpStatusCode.GatewayTimeout;
        }
    }
}
