/*
 * Make returns an ISorter of T chosen by a sort type value of type S.
 */
namespace Program.Scripts.Interface.Sort
{
    public interface ISorterFactory<T, S>
    {
        ISorter<T> Make(S sortType);
    }
}
