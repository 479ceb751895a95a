/*
 * Provides the standard order for character library entries. The comparers go to MultipleComparer
 * in the order rarity, element, publish time, group ID, and Name supplies the label shown for this
 * sort order.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Library.Character.SortFilter.Comparer;

namespace Program.Scripts.Domains.Library.Character.SortFilter.Sorter
{
    public class DefaultSorter : IEntitySorter<CharacterLibraryContent>
    {
        private readonly IComparer<CharacterLibraryContent> _comparer;

        public DefaultSorter()
        {
            var comparerList = new List<IComparer<CharacterLibraryContent>>()
            {
                new RarityComparer(),
                new ElementComparer(),
                new PublishedAtComparer(),
                new GroupIDComparer(),
            };
            _comparer = new MultipleComparer<CharacterLibraryContent>(comparerList);
        }

        public string Name => "デフォルト";

        public IEnumerable<CharacterLibraryContent> Sort(IEnumerable<CharacterLibraryContent> contentList)
        {
            // OrderBy is deferred, so no comparison runs until the result is enumerated, and it
            // runs again on every enumeration.
            return contentList.OrderBy(content => content, _comparer);
        }
    }
}
