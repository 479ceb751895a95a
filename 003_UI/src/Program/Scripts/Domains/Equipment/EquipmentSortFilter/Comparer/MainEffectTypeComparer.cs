/*
 * Compares the group's main effect master Type with the result negated, reversing that type's
 * natural order in any sort.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Equipment.EquipmentSortFilter.Comparer
{
    public class MainEffectTypeComparer : IComparer<Equipment>
    {
        public int Compare(Equipment x, Equipment y) =>
            -x.Group.MainEffectMaster.Type.CompareTo(y.Group.MainEffectMaster.Type);
    }
}
