/*
 * Orders equipment library entries by their group's rarity value, so lower values sort before
 * higher ones.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Library.Equipment.SortFilter.Comparer
{
    public class RarityComparer : IComparer<EquipmentLibraryContent>
    {
        public int Compare(EquipmentLibraryContent x, EquipmentLibraryContent y)
        {
            return x.EquipmentGroup.Rarity.Value.CompareTo(y.EquipmentGroup.Rarity.Value);
        }
    }
}
