/*
 * Holds a single public comparer used to order Equipment objects.
 */
using System.Collections.Generic;

namespace UI.Scripts.Common.SortFilter.EquipmentSortConditions
{
    public class SortCondition
    {
        public IComparer<Program.Scripts.Domains.Equipment.Equipment> Comparer;

    }
}
