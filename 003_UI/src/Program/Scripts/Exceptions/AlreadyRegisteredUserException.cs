/*
 * Exception for a user who is already registered. Its three standard constructors pass the message
 * and inner exception straight to Exception.
 */
using System;

namespace Program.Scripts.Exceptions
{
    public class AlreadyRegisteredUserException : Exception
    {
        public AlreadyRegisteredUserException()
        {
        }

        public AlreadyRegisteredUserException(string message)
            : base(message)
        {
        }

        public AlreadyRegisteredUserException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
