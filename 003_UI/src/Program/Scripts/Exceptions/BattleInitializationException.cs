/*
 * Battle initialization failure built on ExtendedException. When only a cause is given, its fixed
 * Japanese default message prefixes the cause's message.
 */
using System;

namespace Program.Scripts.Exceptions
{
    public class BattleInitializationException : ExtendedException
    {
        public BattleInitializationException(Exception ex) : base(ex)
        {
        }
        
        public BattleInitializationException(string message, Exception ex) : base(message, ex)
        {
        }

        protected override string defaultMessage => "バトルの初期化が失敗しました";
    }
}
