/*
 * Integer value object that identifies a single character in the master data.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Character
{
    public class ID : IntValueObject
    {
        public ID(int id) : base(id)
        {
        }
    }
}
