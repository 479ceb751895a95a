/*
 * A party identifier wrapping an int through IntValueObject, separate from the quest ID type that
 * has the same name.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Party
{
    public class ID : IntValueObject
    {
        public ID(int value) : base(value)
        {
        }
    }
}
