/*
 * Exception for a failed request. Its constructors forward the message and inner exception to
 * Exception unchanged.
 */
using System;

namespace Program.Scripts.Exceptions
{
    public class RequestErrorException : Exception
    {
        public RequestErrorException()
        {
        }

        public RequestErrorException(string message)
            : base(message)
        {
        }

        public RequestErrorException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
