/*
 * String value object for item resource ids. The int constructor stores the decimal text, so 6
 * becomes "6", and ToResourceString returns the stored Value.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Item
{
    public class ResourceID : StringValueObject
    {
        public ResourceID(string value) : base(value){ }

        public ResourceID (int value) : base (value.ToString ()) { }

        public string ToResourceString()
        {
            return Value;
        }
    }
}
