/*
 * Folds a sequence of comparers into one IComparer<T>; the chained comparer asks each comparer in
 * turn and returns the first answer that is not zero.
 */
using System.Collections.Generic;

namespace Program.Scripts.Utils
{
    public static class LINQExtension
    {
        /// <summary>
        /// One comparer out of several: the first that tells two items apart decides, as
        /// OrderBy(...).ThenBy(...) would.
        /// </summary>
        public static IComparer<T> ThenBy<T>(this IEnumerable<IComparer<T>> comparers)
        {
            // The comparers are copied into a new list once, so a lazy sequence is enumerated here
            // only and later changes to it do not reach the comparer.
            return new ChainedComparer<T>(new List<IComparer<T>>(comparers));
        }

        private class ChainedComparer<T> : IComparer<T>
        {
            private readonly List<IComparer<T>> _comparers;

            public ChainedComparer(List<IComparer<T>> comparers)
            {
                _comparers = comparers;
            }

            public int Compare(T x, T y)
            {
                foreach (var comparer in _comparers)
                {
                    var result = comparer.Compare(x, y);
                    if (result != 0) return result;
                }
                // Every comparer found the items equal, or there were none, so the items count as
                // equal.
                return 0;
            }
        }
    }
}
