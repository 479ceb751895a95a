/*
 * Server error exception that can carry the list of Error models returned with it. Only the
 * message-and-errors constructor sets that list, so with the other constructors GetErrors returns
 * null.
 */
using System;
using System.Collections.Generic;
using App.Models;

namespace Program.Scripts.Exceptions
{
    public class ServerErrorException : Exception
    {
        private readonly List<Error> _errors;

        public ServerErrorException()
        {
        }

        public ServerErrorException(string message)
            : base(message)
        {
        }

        public ServerErrorException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public ServerErrorException(string message, List<Error> errors)
            : base(message)
        {
            _errors = errors;
        }

        /// <summary>
        /// Returns the stored list itself, not a copy.
        /// </summary>
        public List<Error> GetErrors()
        {
            return _errors;
        }
    }
}
