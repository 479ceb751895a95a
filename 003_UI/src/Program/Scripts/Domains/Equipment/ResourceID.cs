/*
 * String value object for a resource key; the int constructor stores the number's string form.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Equipment
{

    public class ResourceID : StringValueObject
    {
        public ResourceID(string value) : base(value) { }
        public ResourceID(int value) : base(value.ToString()) { }

        public string ToResourceString() => Value;
    }
}
