/*
 * Combines filters with logical AND. IsSatisfiedBy checks them in order and returns false at the
 * first failing filter without calling the rest. An empty set of filters accepts every entity. The
 * sequence is stored as given and enumerated again on each call.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Library
{
    public class AndFilter<T> : IEntityFilter<T>
    {
        readonly IEnumerable<IEntityFilter<T>> _filters;

        public AndFilter(IEnumerable<IEntityFilter<T>> filters)
        {
            _filters = filters;
        }

        public bool IsSatisfiedBy(T entity)
        {
            foreach (var filter in _filters) {
                if (!filter.IsSatisfiedBy(entity)) {
                    return false;
                }
            }

            return true;
        }
    }
}
