/*
 * Raised when guild data cannot be fetched. Constructing it with only a cause prefixes the fixed
 * default message to the cause's message.
 */
using System;

namespace Program.Scripts.Exceptions
{
    public class GuildNotFoundException : ExtendedException
    {
        public GuildNotFoundException() : base()
        {
        }
        
        public GuildNotFoundException(Exception ex) : base(ex)
        {
        }

        protected override string defaultMessage => "ギルド情報取得できませんでした";
    }
}
