/*
 * Orders library entries in ascending order by the minimum HP of each entry's lowest-grade
 * character.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Library.Character.SortFilter.Comparer
{
    public class HpComparer : IComparer<CharacterLibraryContent>
    {
        public HpComparer() { }

        public int Compare(CharacterLibraryContent x, CharacterLibraryContent y)
        {
            return x.MinHp.CompareTo(y.MinHp);
        }
    }
}
