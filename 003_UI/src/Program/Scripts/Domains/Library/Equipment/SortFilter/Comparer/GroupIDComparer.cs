/*
 * Orders equipment library entries by the underlying value of their group ID; a negative result
 * puts x first.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Library.Equipment.SortFilter.Comparer
{
    public class GroupIDComparer : IComparer<EquipmentLibraryContent>
    {
        public int Compare(EquipmentLibraryContent x, EquipmentLibraryContent y)
        {
            return x.EquipmentGroup.ID.Value.CompareTo(y.EquipmentGroup.ID.Value);
        }
    }
}
