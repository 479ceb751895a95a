/*
 * Integer value object that identifies a world, used to build chapter list requests.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.World
{
    public class ID : IntValueObject
    {
        public ID(int value) : base(value)
        {
        }
    }
}
