/*
 * Single call returning a UniRx observable of one FunctionBlockadeInfo value.
 */
using UniRx;
using Program.Scripts.Domains.FunctionBlockade;

namespace Program.Scripts.Infrastructures.Http.FunctionBlockade
{
    public interface IFunctionBlockadeHttp
    {
        IObservable<FunctionBlockadeInfo> GetFunctionBlockadeList();
    }
}
