/*
 * Orders equipment by Grade using its own CompareTo, lower grades first when ascending.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Equipment.EquipmentSortFilter.Comparer
{
    public class GradeComparer : IComparer<Equipment>
    {
        public int Compare(Equipment x, Equipment y) => x.Grade.CompareTo(y.Grade);
    }
}
