/*
 * Orders equipment library entries by their Yomi reading, using ja-JP culture comparison rules
 * that are looked up again on every call.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Program.Scripts.Domains.Library.Equipment.SortFilter.Comparer
{
    public class NameComparer : IComparer<EquipmentLibraryContent>
    {
        public int Compare(EquipmentLibraryContent x, EquipmentLibraryContent y)
        {
            var compareInfo = CompareInfo.GetCompareInfo("ja-JP");
            return compareInfo.Compare(x.EquipmentGroup.Yomi, y.EquipmentGroup.Yomi);
        }
    }
}
