/*
 * Integer value object identifying an event.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Event
{
    public class ID : IntValueObject
    {
        public ID(int value) : base(value)
        {
        }
    }
}
