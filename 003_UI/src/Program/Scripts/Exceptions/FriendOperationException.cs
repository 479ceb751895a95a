/*
 * Friend-related failure built on ExtendedException. The cause-only form prefixes its fixed
 * default message. The message-and-trace form stores both as given, with no status code.
 */
using System;

namespace Program.Scripts.Exceptions
{
    public class FriendOperationException : ExtendedException
    {
        public FriendOperationException() : base()
        {
        }
        
        public FriendOperationException(Exception ex) : base(ex)
        {
        }
        
        public FriendOperationException(string message, string stackTrace) : base(message, stackTrace)
        {
            
        }

        protected override string defaultMessage => "フレンド関連の操作が失敗しました";
    }
}
