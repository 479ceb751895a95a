/*
 * Wraps a word's integer ID as a value object; Voice formats this value into asset bundle names.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Word
{
    public class ID : IntValueObject
    {
        public ID(int value) : base(value)
        {
        }
    }
}
