/*
 * Orders equipment by UserData.AcquireAt, so earlier acquisitions compare as smaller.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Equipment.EquipmentSortFilter.Comparer
{
    public class AcquisitionTimeComparer : IComparer<Equipment>
    {
        public int Compare(Equipment x, Equipment y) => x.UserData.AcquireAt.CompareTo(y.UserData.AcquireAt);
    }
}
