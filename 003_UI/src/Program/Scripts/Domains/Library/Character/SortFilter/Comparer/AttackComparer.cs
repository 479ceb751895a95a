/*
 * Orders library entries in ascending order by the minimum attack of each entry's lowest-grade
 * character.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Library.Character.SortFilter.Comparer
{
    public class AttackComparer : IComparer<CharacterLibraryContent>
    {
        public AttackComparer() { }

        public int Compare(CharacterLibraryContent x, CharacterLibraryContent y)
        {
            return x.MinAttack.CompareTo(y.MinAttack);
        }
    }
}
