using System;

namespace TORVATRA.Unity
{
    /// <summary>
    /// The social API answered with an error status; the answer itself stays readable in result.
    /// </summary>
    public class HttpException : Exception
    {
        public readonly RawResult result;

        public HttpException(RawResult result)
            : base("HTTP status " + result.statusCode)
        {
            this.result = result;
        }
    }
}
