/*
 * Present claim failure built on ExtendedException. With a cause, its fixed default message is
 * prefixed to the cause's message, while a given message and trace are stored as they are.
 */
using System;

namespace Program.Scripts.Exceptions
{
    public class PresentClaimException : ExtendedException
    {
        public PresentClaimException() : base()
        {
        }
        
        public PresentClaimException(Exception ex) : base(ex)
        {
        }
        
        public PresentClaimException(string message, string stackTrace) : base(message, stackTrace)
        {
            
        }
        
        protected override string defaultMessage => "プレゼントの受け取りが失敗しました";
    }
}
