/*
 * Contract exposing two UniRx observable getters: one for MyPage and one for MyPageScenario.
 */
using UniRx;
using Program.Scripts.Domains.MyPage;

namespace Program.Scripts.Domains.MyData
{
    public interface IMyPageRepository
    {
        IObservable<MyPage> Get();
        IObservable<MyPageScenario> GetMyPageScenarios();
    }
}
