/*
 * Exception for something not yet ready for use. Its constructors forward straight to Exception.
 */
using System;

namespace Program.Scripts.Exceptions
{
    public class NotReadyForUseException : Exception
    {
        public NotReadyForUseException()
        {
        }

        public NotReadyForUseException(string message)
            : base(message)
        {
        }

        public NotReadyForUseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
