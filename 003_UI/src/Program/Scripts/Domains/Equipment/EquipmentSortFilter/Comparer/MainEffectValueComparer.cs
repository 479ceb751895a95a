/*
 * Orders equipment by the raw value of its main effect, with smaller values first when ascending.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Equipment.EquipmentSortFilter.Comparer
{
    public class MainEffectValueComparer : IComparer<Equipment>
    {
        public int Compare(Equipment x, Equipment y) => x.Main.RawValue.CompareTo(y.Main.RawValue);
    }
}
