/*
 * Compares group ID values with the sign negated, so an ascending sort puts higher IDs first.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Equipment.EquipmentSortFilter.Comparer
{
    public class GroupIDComparer : IComparer<Equipment>
    {
        public int Compare(Equipment x, Equipment y) => -x.Group.ID.Value.CompareTo(y.Group.ID.Value);
    }
}
