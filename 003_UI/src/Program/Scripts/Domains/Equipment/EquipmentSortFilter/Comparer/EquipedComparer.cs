/*
 * Treats equipped items as greater than unequipped ones, so an ascending sort lists equipped items
 * last; equal flags return 0.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Equipment.EquipmentSortFilter.Comparer
{
    public class EquipedComparer : IComparer<Equipment>
    {
        public int Compare(Equipment x, Equipment y)
        {
            if (x.IsEquiped == y.IsEquiped)
                return 0;
            return x.IsEquiped ? 1 : -1;
        }
    }
}
