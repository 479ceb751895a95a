/*
 * Wraps an int as a present's identifier through the integer value-object base.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Present
{
    public class ID : IntValueObject
    {
        public ID(int value) : base(value)
        {
        }
    }
}
