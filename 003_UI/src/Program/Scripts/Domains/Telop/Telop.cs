/*
 * Holds one telop message as a string fixed at construction.
 */
using App.Models;
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Telop
{
    public class Telop
    {
        readonly string _message;

        public Telop(string message)
        {
            this._message = message;
        }

        public string Message
        {
            get { return _message; }
        }
    }
}
