using System.Collections.Generic;

namespace UI.Scripts.PageViewModels.Guild
{
    /// <summary>
    /// Joins the comparer chains of GuildMemberSortComparerFactory into one comparer.
    /// </summary>
    public static class ComparerExtensions
    {
        /// <summary>
        /// The first comparer decides; each later one only breaks the ties the earlier ones leave.
        /// </summary>
        public static IComparer<T> ThenBy<T>(this IEnumerable<IComparer<T>> comparers)
        {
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
                    if (result != 0)
                    {
                        return result;
                    }
                }
                return 0;
            }
        }
    }
}
