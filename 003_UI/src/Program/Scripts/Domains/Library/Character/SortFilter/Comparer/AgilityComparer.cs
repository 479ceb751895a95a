/*
 * Orders library entries in ascending order by the minimum agility of each entry's lowest-grade
 * character. An entry with no characters makes Compare throw.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Library.Character.SortFilter.Comparer
{
    public class AgilityComparer : IComparer<CharacterLibraryContent>
    {
        public AgilityComparer() { }

        public int Compare(CharacterLibraryContent x, CharacterLibraryContent y)
        {
            return x.MinAgility.CompareTo(y.MinAgility);
        }
    }
}
