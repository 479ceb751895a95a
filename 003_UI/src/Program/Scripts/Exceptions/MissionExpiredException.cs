/*
 * Exception for an expired mission. Each constructor forwards its message and inner exception to
 * Exception.
 */
using System;

namespace Program.Scripts.Exceptions
{
    public class MissionExpiredException : Exception
    {
        public MissionExpiredException()
        {
        }

        public MissionExpiredException(string message)
            : base(message)
        {
        }

        public MissionExpiredException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
