/*
 * Apply maps one sequence of T to another sequence of the same element type.
 */
using System.Collections.Generic;

namespace Program.Scripts.Interface.Filter
{
    public interface IFilter<T>
    {
        IEnumerable<T> Apply(IEnumerable<T> contentList);
    }
}
