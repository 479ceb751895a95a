/*
 * Exception with only a parameterless constructor, so it carries no message of its own.
 */
using System;

namespace Program.Scripts.Exceptions
{
    public class NetworkUnavailableException : Exception
    {
        public NetworkUnavailableException() : base()
        {
        }
    }
}
