/*
 * Fetches the function blockade info as a single observable value.
 */
using UniRx;

namespace Program.Scripts.Domains.FunctionBlockade
{
    public interface IFunctionBlockadeRepository
    {
        IObservable<FunctionBlockadeInfo> GetFunctionBlockadeList();
    }
}
