/*
 * Orders library entries in ascending order by their group's PublishedAt, using that value's own
 * CompareTo.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Library.Character.SortFilter.Comparer
{
    public class PublishedAtComparer : IComparer<CharacterLibraryContent>
    {
        public PublishedAtComparer() { }

        public int Compare(CharacterLibraryContent x, CharacterLibraryContent y)
        {
            return x.Group.PublishedAt.CompareTo(y.Group.PublishedAt);
        }
    }
}
