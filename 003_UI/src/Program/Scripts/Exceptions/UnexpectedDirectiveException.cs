/*
 * Exception for an unexpected directive. The standard three constructors forward to Exception.
 */
using System;

namespace Program.Scripts.Exceptions
{
    public class UnexpectedDirectiveException : Exception
    {
        public UnexpectedDirectiveException()
        {
        }

        public UnexpectedDirectiveException(string message)
            : base(message)
        {
        }

        public UnexpectedDirectiveException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
