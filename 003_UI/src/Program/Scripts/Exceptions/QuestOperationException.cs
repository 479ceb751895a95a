/*
 * Quest operation failure built on ExtendedException. The cause-only form prefixes its fixed
 * default message and takes any HTTP status from the cause.
 */
using System;

namespace Program.Scripts.Exceptions
{
    public class QuestOperationException : ExtendedException
    {
        public QuestOperationException() : base()
        {
        }
        
        public QuestOperationException(Exception ex) : base(ex)
        {
        }
        
        public QuestOperationException(string message, string stackTrace) : base(message, stackTrace)
        {
            
        }

        protected override string defaultMessage => "クエスト関連の操作が失敗しました";
    }
}
