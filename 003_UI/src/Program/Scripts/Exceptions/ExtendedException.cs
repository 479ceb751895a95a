/*
 * Exception base that stores its own message and stack trace and overrides Message and StackTrace
 * to return them. It records an HTTP status when the cause is a UnityWebRequestErrorException.
 * Subclasses supply defaultMessage, which the parameterless and cause-only constructors use.
 */
using System;
using System.Net;

namespace Program.Scripts.Exceptions
{
    public class ExtendedException : Exception
    {
        private string stackTrace;
        private string message;
        
        /// <summary>
        /// InnerException is a fresh empty Exception here rather than null, and Message is the
        /// subclass's defaultMessage.
        /// </summary>
        public ExtendedException() : base(string.Empty,new Exception())
        {
            message = defaultMessage;
            stackTrace = string.Empty;
            StatusCode = default(HttpStatusCode);
        }
        
        /// <summary>
        /// The virtual defaultMessage is read during construction and resolves to the subclass
        /// override. Example: a cause with message "timeout" gives Message "&lt;default&gt;:
        /// timeout", and the cause's stack trace is kept.
        /// </summary>
        public ExtendedException(Exception extendedException) : base(extendedException.Message, extendedException)
        {
            message = defaultMessage + ": " + extendedException.Message;
            stackTrace = extendedException.StackTrace;
            SetStatusCode(extendedException);
        }
        
        public ExtendedException(string message, Exception extendedException) : base(message, extendedException)
        {
            this.message = message + ": " + extendedException.Message;
            this.stackTrace = extendedException.StackTrace;
            SetStatusCode(extendedException);
        }
        
        // A message alone: no cause and an empty stored trace, as the message-and-trace form gives.
        public ExtendedException(string message) : this(message, string.Empty)
        {
        }

        public ExtendedException(string message, string stackTrace) : base(message, new Exception())
        {
            this.message = message;
            this.stackTrace = stackTrace;
            this.StatusCode = default(HttpStatusCode);
        }
             
        /// <summary>
        /// The given trace is placed in front of the cause's trace with no separator between them.
        /// </summary>
        public ExtendedException(string message, Exception extendedException, string stackTrace) : base(message, extendedException)
        {
            this.message = message + ": " + extendedException.Message;
            this.stackTrace = stackTrace + extendedException.StackTrace;
            SetStatusCode(extendedException);
        }
        
        public override string StackTrace
        {
            get
            {
                return this.stackTrace;
            }
        }
        
        public override string Message
        {
            get
            {
                return this.message;
            }
        }
        
        public HttpStatusCode StatusCode { get; private set; }
        
        protected virtual string defaultMessage => string.Empty;

        private void SetStatusCode(UnityWebRequestErrorException ex)
        {
            StatusCode = ex.StatusCode;
        }

        /// <summary>
        /// The status comes from the cause only when it is a UnityWebRequestErrorException. Any
        /// other cause leaves default(HttpStatusCode), which is 0.
        /// </summary>
        private void SetStatusCode(Exception ex)
        {
            var requestException = ex as UnityWebRequestErrorException;
            if (requestException != null)
            {
                SetStatusCode(requestException);
                return;
            }
            StatusCode = default(HttpStatusCode);
        }
    }
}
