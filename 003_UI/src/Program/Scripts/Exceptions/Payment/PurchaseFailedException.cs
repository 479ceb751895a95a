/*
 * Purchase failure exception that always requires a message, optionally with the underlying cause.
 */
using System;

namespace Program.Scripts.Exceptions.Payment
{
    public class PurchaseFailedException: Exception
    {
        public PurchaseFailedException(string message) : base(message)
        {
        }
        
        public PurchaseFailedException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
