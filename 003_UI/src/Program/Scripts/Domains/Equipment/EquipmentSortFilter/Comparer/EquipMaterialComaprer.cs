/*
 * Treats material items as greater than non-material ones, so an ascending sort puts materials
 * last; equal flags give 0.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Equipment.EquipmentSortFilter.Comparer
{
    public class EquipMaterialComaprer : IComparer<Equipment>
    {
        public int Compare(Equipment x, Equipment y)
        {
            if (x.IsMaterial == y.IsMaterial)
                return 0;
            return x.IsMaterial ? 1 : -1;
        }
    }
}
