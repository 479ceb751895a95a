/*
 * Integer value object identifying one equipment; sale requests pass collections of it.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Equipment
{
    public class ID : IntValueObject
    {
        public ID(int id) : base(id) { }
    }
}
