/*
 * Forwards my page requests to the IMyPageHttp passed in. Get returns Domains.MyData.MyPage, which
 * is qualified because a bare MyPage would resolve to this namespace, and GetMyPageScenarios
 * returns a MypageScenario.
 */
using App.Models;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Infrastructures.Http.MyPage;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.MyPage
{
    public class MyPageLoader
    {
        private readonly IMyPageHttp _http;

        public MyPageLoader(IMyPageHttp http)
        {
            _http = http;
        }

        public IObservable<Domains.MyData.MyPage> Get()
        {
            return _http.Get();
        }

        public IObservable<MypageScenario> GetMyPageScenarios()
        {
            return _http.GetMyPageScenarios();
        }
    }
}
