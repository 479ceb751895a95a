/*
 * Integer value object that identifies a chapter. It is a separate type from the world ID.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.World.Chapter
{
    public class ID : IntValueObject
    {
        public ID(int value) : base(value)
        {
        }
    }
}
