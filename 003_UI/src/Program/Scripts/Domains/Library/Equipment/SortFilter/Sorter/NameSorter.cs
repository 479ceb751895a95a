/*
 * Orders equipment library entries by name, falling back to publication time and then group ID
 * when names compare equal. Rarity and effect type are not used.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Library.Equipment.SortFilter;
using Program.Scripts.Domains.Library.Equipment.SortFilter.Comparer;

namespace Program.Scripts.Domains.Library.Equipment.SortFilter.Sorter
{
    public class NameSorter : IEntitySorter<EquipmentLibraryContent>
    {
        private readonly IComparer<EquipmentLibraryContent> _comparer;

        public NameSorter()
        {
            // Two entries with the same name and publication time are separated only by group ID.
            _comparer = new MultipleComparer<EquipmentLibraryContent>(
                new List<IComparer<EquipmentLibraryContent>>
                {
                    new NameComparer(),
                    new PublishedAtComparer(),
                    new GroupIDComparer()
                }
            );
        }

        public string Name => "装備品名";

        public IEnumerable<EquipmentLibraryContent> Sort(IEnumerable<EquipmentLibraryContent> contentList)
        {
            return contentList.OrderBy(content => content, _comparer);
        }
    }
}
