/*
 * Single Restore call with no arguments that emits Unit on completion.
 */
using UniRx;

namespace Program.Scripts.Infrastructures.Http
{
    public interface ITorvatraProductHttp
    {
        IObservable<Unit> Restore();
    }
}
