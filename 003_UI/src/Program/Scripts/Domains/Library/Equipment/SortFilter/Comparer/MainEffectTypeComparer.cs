/*
 * Orders equipment library entries by the Type of their group's main effect, using that type's own
 * CompareTo to decide the order.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Library.Equipment.SortFilter.Comparer
{
    public class MainEffectTypeComparer : IComparer<EquipmentLibraryContent>
    {
        public int Compare(EquipmentLibraryContent x, EquipmentLibraryContent y)
        {
            return (x.EquipmentGroup.MainEffectMaster.Type).CompareTo(y.EquipmentGroup.MainEffectMaster.Type);
        }
    }
}
