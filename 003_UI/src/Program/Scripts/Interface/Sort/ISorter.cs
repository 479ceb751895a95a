/*
 * Sort orders a sequence by a SortOrder and returns IOrderedEnumerable, so callers can chain
 * ThenBy.
 */
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Interface.Sort
{
    public interface ISorter<T>
    {
        IOrderedEnumerable<T> Sort(IEnumerable<T> contentList, SortOrder sortOrder);
    }
}
