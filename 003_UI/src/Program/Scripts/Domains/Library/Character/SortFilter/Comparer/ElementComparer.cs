/*
 * Orders library entries by their group's Element, using that type's own CompareTo, with lower
 * values first.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Library.Character.SortFilter.Comparer
{
    public class ElementComparer : IComparer<CharacterLibraryContent>
    {
        public ElementComparer() { }

        public int Compare(CharacterLibraryContent x, CharacterLibraryContent y)
        {
            return x.Group.Element.CompareTo(y.Group.Element);
        }
    }
}
