/*
 * Mirror of EquipMaterialComaprer: material items compare as smaller, so an ascending sort lists
 * materials first; equal flags give 0.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Equipment.EquipmentSortFilter.Comparer
{
    public class MaterialComparer : IComparer<Equipment>
    {
        public int Compare(Equipment x, Equipment y)
        {
            if (x.IsMaterial == y.IsMaterial)
                return 0;
            return x.IsMaterial ? -1 : 1;
        }
    }
}
