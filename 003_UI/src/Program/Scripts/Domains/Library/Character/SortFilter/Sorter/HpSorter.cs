/*
 * Sorts character library entries by HP. The comparers go to MultipleComparer in the order HP,
 * publish time, group ID, and Name supplies the label shown for this sort order.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Library.Character.SortFilter.Comparer;

namespace Program.Scripts.Domains.Library.Character.SortFilter.Sorter
{
    public class HpSorter : IEntitySorter<CharacterLibraryContent>
    {
        private readonly IComparer<CharacterLibraryContent> _comparer;

        public HpSorter()
        {
            var comparerList = new List<IComparer<CharacterLibraryContent>>()
            {
                new HpComparer(),
                new PublishedAtComparer(),
                new GroupIDComparer(),
            };
            _comparer = new MultipleComparer<CharacterLibraryContent>(comparerList);
        }

        public string Name => "HP";

        public IEnumerable<CharacterLibraryContent> Sort(IEnumerable<CharacterLibraryContent> contentList)
        {
            // OrderBy is deferred, so no comparison runs until the result is enumerated, and it
            // runs again on every enumeration.
            return contentList.OrderBy(content => content, _comparer);
        }
    }
}
