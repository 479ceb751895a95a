/*
 * Orders equipment library entries by their group's PublishedAt value, relying on that value's
 * CompareTo.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Library.Equipment.SortFilter.Comparer
{
    public class PublishedAtComparer : IComparer<EquipmentLibraryContent>
    {
        public int Compare(EquipmentLibraryContent x, EquipmentLibraryContent y)
        {
            return x.EquipmentGroup.PublishedAt.CompareTo(y.EquipmentGroup.PublishedAt);
        }
    }
}
