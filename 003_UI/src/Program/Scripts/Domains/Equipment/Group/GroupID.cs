/*
 * Wraps an int as an equipment group identifier, passing the value unchanged to IntValueObject.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Equipment.Group
{
    public class GroupID : IntValueObject
    {
        public GroupID(int value) : base(value)
        {
        }
    }
}
