/*
 * Orders library entries in ascending order by the numeric value of their group's GroupID.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Library.Character.SortFilter.Comparer
{
    public class GroupIDComparer : IComparer<CharacterLibraryContent>
    {
        public GroupIDComparer() { }

        public int Compare(CharacterLibraryContent x, CharacterLibraryContent y)
        {
            return x.Group.GroupID.Value.CompareTo(y.Group.GroupID.Value);
        }
    }
}
