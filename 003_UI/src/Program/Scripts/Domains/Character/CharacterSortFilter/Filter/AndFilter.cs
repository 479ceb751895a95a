/*
 * Combines specifications with a logical AND. IsSatisfiedBy checks each one in sequence order and
 * stops at the first false, and an empty sequence accepts everything. The sequence is kept by
 * reference and enumerated again on each call.
 */
using System.Collections.Generic;
using Program.Scripts.Interface.Filter;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Filter
{
    public class AndFilter<T> : ISpecification<T>
    {
        private readonly IEnumerable<ISpecification<T>> _filters;

        public AndFilter(IEnumerable<ISpecification<T>> filters)
        {
            _filters = filters;
        }

        public bool IsSatisfiedBy(T entity)
        {
            foreach (ISpecification<T> filter in _filters)
            {
                if (!filter.IsSatisfiedBy(entity))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
