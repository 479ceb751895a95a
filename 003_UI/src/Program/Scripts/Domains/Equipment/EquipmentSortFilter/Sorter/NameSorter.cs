/*
 * Orders equipment by name, then random effect ID, then grade, level, group ID and acquisition
 * time, all merged into one MultipleComparer fixed at construction.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Equipment.EquipmentSortFilter.Comparer;
using Program.Scripts.Domains.Library;
using Program.Scripts.Interface.Sort;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Equipment.EquipmentSortFilter.Sorter
{
    public class NameSorter : ISorter<Equipment>
    {
        readonly IComparer<Equipment> _comparer;

        public NameSorter()
        {
            // RandomEffectIDComparer comes right after name, so items sharing a name are ordered
            // by their random effect before grade or level.
            _comparer = new MultipleComparer<Equipment>(new List<IComparer<Equipment>>
            {
                new NameComparer(),
                new RandomEffectIDComparer(),
                new GradeComparer(),
                new LevelComparer(),
                new GroupIDComparer(),
                new AcquisitionTimeComparer()
            });
        }

        public IOrderedEnumerable<Equipment> Sort(IEnumerable<Equipment> contentList, SortOrder sortOrder)
        {
            // The chosen direction applies to the whole chain.
            return sortOrder == SortOrder.Ascending
                ? contentList.OrderBy(equipment => equipment, _comparer)
                : contentList.OrderByDescending(equipment => equipment, _comparer);
        }
    }
}
