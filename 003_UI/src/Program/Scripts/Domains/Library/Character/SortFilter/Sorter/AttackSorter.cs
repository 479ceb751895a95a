/*
 * Sorts character library entries by attack. The comparers go to MultipleComparer in the order
 * attack, publish time, group ID, and Name supplies the label shown for this sort order.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Library.Character.SortFilter.Comparer;

namespace Program.Scripts.Domains.Library.Character.SortFilter.Sorter
{
    public class AttackSorter : IEntitySorter<CharacterLibraryContent>
    {
        private readonly IComparer<CharacterLibraryContent> _comparer;

        public AttackSorter()
        {
            var comparerList = new List<IComparer<CharacterLibraryContent>>()
            {
                new AttackComparer(),
                new PublishedAtComparer(),
                new GroupIDComparer(),
            };
            _comparer = new MultipleComparer<CharacterLibraryContent>(comparerList);
        }

        public string Name => "攻撃力";

        public IEnumerable<CharacterLibraryContent> Sort(IEnumerable<CharacterLibraryContent> contentList)
        {
            // OrderBy is deferred, so no comparison runs until the result is enumerated, and it
            // runs again on every enumeration.
            return contentList.OrderBy(content => content, _comparer);
        }
    }
}
