/*
 * Holds the expire_in number from a token response in a private field.
 */
namespace Program.Scripts.Domains.Auth
{
    public class ExpireIn
    {
        private int _value;

        public ExpireIn(int value)
        {
            _value = value;
        }
    }
}
