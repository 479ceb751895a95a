/*
 * Orders equipment by the group's Yomi string using ja-JP culture comparison, fetching that
 * CompareInfo on every call.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Program.Scripts.Domains.Equipment.EquipmentSortFilter.Comparer
{
    public class NameComparer : IComparer<Equipment>
    {
        public int Compare(Equipment x, Equipment y) => CompareInfo.GetCompareInfo("ja-JP").Compare(x.Group.Yomi, y.Group.Yomi);
    }
}
