/*
 * Orders library entries in ascending order by the minimum defence of each entry's lowest-grade
 * character, smaller values first.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Library.Character.SortFilter.Comparer
{
    public class DefenceComparer : IComparer<CharacterLibraryContent>
    {
        public DefenceComparer() { }

        public int Compare(CharacterLibraryContent x, CharacterLibraryContent y)
        {
            return x.MinDefence.CompareTo(y.MinDefence);
        }
    }
}
