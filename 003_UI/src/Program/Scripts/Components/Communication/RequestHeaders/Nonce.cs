using System;

namespace Program.Scripts.Components.Communication.RequestHeaders
{
    /// <summary>
    /// A value used once, so the server can refuse a replayed request.
    /// </summary>
    public class Nonce : IRequestHeader
    {
        private readonly string _value = Guid.NewGuid().ToString("N");

        public string Name
        {
            get { return "X-Nonce"; }
        }

        public string Value
        {
            get { return _value; }
        }
    }
}
