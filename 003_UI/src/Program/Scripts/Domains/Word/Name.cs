/*
 * Wraps a word's name as a string value object.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Word
{
    public class Name : StringValueObject
    {
        public Name(string value) : base(value) { }
    }
}
