/*
 * Orders equipment library entries for the default view by rarity, then main effect type, then
 * publication time, then group ID.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Library.Equipment.SortFilter;
using Program.Scripts.Domains.Library.Equipment.SortFilter.Comparer;

namespace Program.Scripts.Domains.Library.Equipment.SortFilter.Sorter
{
    public class DefaultSorter : IEntitySorter<EquipmentLibraryContent>
    {
        private readonly IComparer<EquipmentLibraryContent> _comparer;

        public DefaultSorter()
        {
            // The order of this list sets key priority: a later comparer is asked only when every
            // earlier one returns 0.
            _comparer = new MultipleComparer<EquipmentLibraryContent>(
                new List<IComparer<EquipmentLibraryContent>>
                {
                    new RarityComparer(),
                    new MainEffectTypeComparer(),
                    new PublishedAtComparer(),
                    new GroupIDComparer()
                }
                );
        }

        public string Name => "デフォルト";

        public IEnumerable<EquipmentLibraryContent> Sort(IEnumerable<EquipmentLibraryContent> contentList)
        {
            // OrderBy is stable and deferred, so entries that tie on every key keep their input
            // order, and sorting happens when the result is enumerated.
            return contentList.OrderBy(content => content, _comparer);
        }
    }
}
