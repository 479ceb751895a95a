/*
 * Combines several specifications into one that an entity satisfies only when every inner
 * specification does.
 */
using System.Collections.Generic;
using Program.Scripts.Interface.Filter;

namespace Program.Scripts.Domains.Equipment.EquipmentSortFilter.Filter
{
    /// <summary>
    /// 指定された全ての条件を満たすかを判定する
    /// </summary>
    public class EquipAndFilter<T> : ISpecification<T>
    {
        private readonly IEnumerable<ISpecification<T>> _filters;

        /// <summary>コンストラクタ</summary>
        public EquipAndFilter(IEnumerable<ISpecification<T>> filters) => _filters = filters;

        /// <summary>
        /// Checks the filters in enumeration order and returns false at the first rejection; an
        /// empty filter list yields true.
        /// </summary>
        public bool IsSatisfiedBy(T entity)
        {
            foreach (var filter in _filters)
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
