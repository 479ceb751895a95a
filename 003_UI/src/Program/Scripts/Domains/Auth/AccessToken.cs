/*
 * Wraps a raw access token string and decides whether it counts as missing.
 */
using Vexe.Runtime.Extensions;

namespace Program.Scripts.Domains.Auth
{
    public class AccessToken
    {
        private string _value;

        public AccessToken(string value)
        {
            _value = value;
        }

        public string GetValue()
        {
            return _value;
        }

        public bool IsEmpty()
        {
            // The literal strings "null" and "Null" count as empty too, alongside a null or empty
            // value.
            return _value.IsNullOrEmpty() || _value == "null" || _value == "Null" || _value == string.Empty;
        }
    }
}
