/*
 * String value object for a resource identifier; it can be built from an int, which is turned into
 * its decimal string.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Character
{
    public class ResourceID : StringValueObject
    {
        public ResourceID(string value) : base(value)
        {
        }

        /// <summary>
        /// An int becomes its ToString form, for example 1203 becomes "1203".
        /// </summary>
        public ResourceID(int value) : base(value.ToString())
        {
        }

        public string ToResourceString()
        {
            return Value;
        }
    }
}
