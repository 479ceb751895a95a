/*
 * Orders equipment library entries with main effect type as the primary key, then rarity,
 * publication time and group ID. It differs from the default ordering only in swapping the first
 * two keys.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Library.Equipment.SortFilter;
using Program.Scripts.Domains.Library.Equipment.SortFilter.Comparer;

namespace Program.Scripts.Domains.Library.Equipment.SortFilter.Sorter
{
    public class MainEffectSorter : IEntitySorter<EquipmentLibraryContent>
    {
        private readonly IComparer<EquipmentLibraryContent> _comparer;

        public MainEffectSorter()
        {
            // Each comparer breaks the ties left by the ones above it, and group ID is the last
            // tiebreaker.
            _comparer = new MultipleComparer<EquipmentLibraryContent>(
                new List<IComparer<EquipmentLibraryContent>>
                {
                    new MainEffectTypeComparer(),
                    new RarityComparer(),
                    new PublishedAtComparer(),
                    new GroupIDComparer()
                }
            );
        }

        public string Name => "メイン効果";

        public IEnumerable<EquipmentLibraryContent> Sort(IEnumerable<EquipmentLibraryContent> contentList)
        {
            // The sort is stable, so entries equal on all four keys keep their input order.
            return contentList.OrderBy(content => content, _comparer);
        }
    }
}
