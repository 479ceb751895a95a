/*
 * A single-item predicate: IsSatisfiedBy says whether one T meets the rule.
 */
namespace Program.Scripts.Interface.Filter
{
    public interface ISpecification<T>
    {
        bool IsSatisfiedBy(T content);
    }
}
