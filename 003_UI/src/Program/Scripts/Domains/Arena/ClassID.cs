/*
 * Typed arena class number with value equality from IntValueObject.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Arena
{
    public class ClassID : IntValueObject
    {
        public ClassID(int value) : base(value)
        {
        }
    }
}
