/*
 * Compares random effect type IDs with the sign negated, so an ascending sort puts higher IDs
 * first.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Equipment.EquipmentSortFilter.Comparer
{
    public class RandomEffectIDComparer : IComparer<Equipment>
    {
        public int Compare(Equipment x, Equipment y) => -x.Random.EffectTypeID.CompareTo(y.Random.EffectTypeID);
    }
}
