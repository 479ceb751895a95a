/*
 * Exception for a denied inspection. The standard three constructors forward to Exception.
 */
using System;

namespace Program.Scripts.Exceptions
{
    public class InspectionDeniedException : Exception
    {
        public InspectionDeniedException()
        {
        }

        public InspectionDeniedException(string message)
            : base(message)
        {
        }

        public InspectionDeniedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
