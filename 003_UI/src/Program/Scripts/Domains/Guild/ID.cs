/*
 * Guild ID value object that holds a signed int through IntValueObject.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Guild
{
    public class ID : IntValueObject
    {
        public ID(int value) : base(value)
        {
        }
    }
}
