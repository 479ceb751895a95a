/*
 * Single FindMyself call that emits one support-usage Result observable.
 */
using UniRx;

namespace Program.Scripts.Domains.SupportUser.SupportUsage
{
    public interface IResultRepository
    {
        IObservable<Result> FindMyself();
    }
}
