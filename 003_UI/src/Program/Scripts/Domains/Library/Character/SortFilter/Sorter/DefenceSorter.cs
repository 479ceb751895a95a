/*
 * Sorts character library entries by defence. The comparers go to MultipleComparer in the order
 * defence, publish time, group ID, and Name supplies the label shown for this sort order.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Library.Character.SortFilter.Comparer;

namespace Program.Scripts.Domains.Library.Character.SortFilter.Sorter
{
    public class DefenceSorter : IEntitySorter<CharacterLibraryContent>
    {
        private readonly IComparer<CharacterLibraryContent> _comparer;

        public DefenceSorter()
        {
            var comparerList = new List<IComparer<CharacterLibraryContent>>()
            {
                new DefenceComparer(),
                new PublishedAtComparer(),
                new GroupIDComparer(),
            };
            _comparer = new MultipleComparer<CharacterLibraryContent>(comparerList);
        }

        public string Name => "防御力";

        public IEnumerable<CharacterLibraryContent> Sort(IEnumerable<CharacterLibraryContent> contentList)
        {
            // OrderBy is deferred, so no comparison runs until the result is enumerated, and it
            // runs again on every enumeration.
            return contentList.OrderBy(content => content, _comparer);
        }
    }
}
