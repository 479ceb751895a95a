/*
 * Base for typed string wrappers; it has no equality override.
 */
namespace Program.Scripts.Domains.Base
{
    public class StringValueObject
    {
        public StringValueObject(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }

    }
}
