/*
 * Serializable wrapper around a numeric user ID, read back with ToInt.
 */
namespace Program.Scripts.Domains.Auth.User
{
    [System.Serializable]
    public class ID
    {
        private readonly int _value;

        public ID(int value)
        {
            _value = value;
        }

        public int ToInt()
        {
            return _value;
        }
    }
}
