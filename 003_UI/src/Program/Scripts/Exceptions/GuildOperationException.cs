/*
 * Guild operation failure built on ExtendedException. The cause-only form prefixes its fixed
 * default message. The message-only and message-and-trace forms keep the given message as is and
 * leave the status code at its default.
 */
using System;

namespace Program.Scripts.Exceptions
{
    public class GuildOperationException : ExtendedException
    {
        public GuildOperationException() : base()
        {
        }
        
        public GuildOperationException(Exception ex) : base(ex)
        {
        }
        
        public GuildOperationException(string message) : base(message)
        {
        }

        public GuildOperationException(string message, string stackTrace) : base(message, stackTrace)
        {
            
        }

        protected override string defaultMessage => "ギルド関連の操作が失敗しました";
    }
}
