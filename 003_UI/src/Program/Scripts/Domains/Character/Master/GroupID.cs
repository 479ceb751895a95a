/*
 * Integer value object for a character group ID, ordered by its integer value.
 */
using System;
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Character.Master
{
    public class GroupID : IntValueObject, IComparable<GroupID>
    {
        public GroupID(int value) : base(value)
        {
        }

        /// <summary>
        /// other must be non-null, since its Value is read directly.
        /// </summary>
        public int CompareTo(GroupID other) => Value.CompareTo(other.Value);
    }
}
