/*
 * Integer value object identifying a sub effect master entry.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Equipment.Group
{
    public class SubEffectID : IntValueObject
    {
        public SubEffectID(int value) : base(value) { }
    }
}
