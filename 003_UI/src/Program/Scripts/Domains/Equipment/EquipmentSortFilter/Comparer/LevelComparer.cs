/*
 * Orders equipment by UserData.Level, with lower levels first when a sort runs ascending.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Equipment.EquipmentSortFilter.Comparer
{
    public class LevelComparer : IComparer<Equipment>
    {
        public int Compare(Equipment x, Equipment y) => x.UserData.Level.CompareTo(y.UserData.Level);
    }
}
