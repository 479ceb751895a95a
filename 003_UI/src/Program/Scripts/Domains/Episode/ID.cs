/*
 * Episode identifier wrapping an int through IntValueObject; separate from the chapter ID type.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Episode
{
    public class ID : IntValueObject
    {
        public ID(int value) : base(value)
        {
        }
    }
}
