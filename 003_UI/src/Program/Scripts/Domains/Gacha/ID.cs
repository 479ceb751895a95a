/*
 * Wraps a gacha id as an IntValueObject and adds no behavior of its own.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Gacha
{
    public class ID : IntValueObject
    {
        public ID(int id) : base(id)
        {
        }
    }
}
