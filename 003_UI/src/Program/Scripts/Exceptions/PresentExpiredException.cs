/*
 * Exception for an expired present. The three standard constructors forward to Exception.
 */
using System;

namespace Program.Scripts.Exceptions
{
    public class PresentExpiredException : Exception
    {
        public PresentExpiredException()
        {
        }

        public PresentExpiredException(string message)
            : base(message)
        {
        }

        public PresentExpiredException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
