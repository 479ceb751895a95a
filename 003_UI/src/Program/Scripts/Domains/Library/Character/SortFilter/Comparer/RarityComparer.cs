/*
 * Orders library entries in ascending order by MinGrade, the grade of each entry's lowest-grade
 * character.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Library.Character.SortFilter.Comparer
{
    public class RarityComparer : IComparer<CharacterLibraryContent>
    {
        public RarityComparer() { }

        public int Compare(CharacterLibraryContent x, CharacterLibraryContent y)
        {
            return x.MinGrade.CompareTo(y.MinGrade);
        }
    }
}
