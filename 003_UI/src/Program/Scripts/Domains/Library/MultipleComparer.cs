/*
 * Combines several comparers into one lexicographic comparison. The first non-zero result wins,
 * and if every comparer ties, or the list is empty, the items compare equal.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Library
{
    public class MultipleComparer<T> : IComparer<T>
    {
        readonly IEnumerable<IComparer<T>> _comparers;

        public MultipleComparer(IEnumerable<IComparer<T>> comparers)
        {
            _comparers = comparers;
        }

        public int Compare(T x, T y)
        {
            foreach (var comparer in _comparers)
            {
                int result = comparer.Compare(x, y);
                if (result != 0) return result;
            }

            return 0;
        }
    }
}
