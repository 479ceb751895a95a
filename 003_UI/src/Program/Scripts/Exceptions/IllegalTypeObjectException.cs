/*
 * Exception for an object of an unexpected type. Its three constructors pass straight through to
 * Exception.
 */
using System;

namespace Program.Scripts.Exceptions
{
    public class IllegalTypeObjectException : Exception
    {
        public IllegalTypeObjectException()
        {
        }

        public IllegalTypeObjectException(string message)
            : base(message)
        {
        }

        public IllegalTypeObjectException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
