/*
 * Orders library entries by their group's Yomi reading under Japanese culture rules. The ja-JP
 * CompareInfo is looked up again on every comparison.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Program.Scripts.Domains.Library.Character.SortFilter.Comparer
{
    public class NameComparer : IComparer<CharacterLibraryContent>
    {
        public NameComparer() { }

        public int Compare(CharacterLibraryContent x, CharacterLibraryContent y)
        {
            var compare = CompareInfo.GetCompareInfo("ja-JP");
            return compare.Compare(x.Group.PersonGroup.Yomi.Value, y.Group.PersonGroup.Yomi.Value);
        }
    }
}
