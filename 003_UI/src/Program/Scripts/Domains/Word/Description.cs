/*
 * Wraps a word description as a string value object.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Word
{
    public class Description : StringValueObject
    {
        public Description(string value) : base(value) { }
    }
}
