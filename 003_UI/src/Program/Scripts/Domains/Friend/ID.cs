/*
 * Wraps a friend id as an IntValueObject and adds no behavior of its own.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Friend
{
    public class ID : IntValueObject
    {
        public ID(int value) : base(value)
        {
        }
    }
}
