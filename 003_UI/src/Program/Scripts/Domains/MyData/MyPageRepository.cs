/*
 * Serves main menu data through a loader backed by HTTP calls on the API client. Get passes the
 * loader's result through unchanged, while GetMyPageScenarios wraps each model it emits in a
 * MyPageScenario.
 */
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyPage;
using Program.Scripts.Infrastructures.Http.MyPage;
using Program.Scripts.Infrastructures.Loaders.MyPage;
using UniRx;

namespace Program.Scripts.Domains.MyData
{
    public class MyPageRepository : IMyPageRepository
    {
        private static MyPageRepository _instance;
        private readonly MyPageLoader _loader;
        public MyPageRepository(MyPageLoader loader)
        {
            _loader = loader;
        }
        public static MyPageRepository GetInstance()
        {
            // The first call builds and keeps the loader chain, and later calls return that same
            // object. An instance made with the public constructor is separate from this one.
            if (_instance != null) return _instance;
            _instance = new MyPageRepository(new MyPageLoader(new MyPageHttp(ApiClient.GetInstance())));
            return _instance;
        }
        public IObservable<MyPage> Get()
        {
            return _loader.Get();
        }

        public IObservable<MyPageScenario> GetMyPageScenarios()
        {
            return _loader.GetMyPageScenarios()
                .Select(model =>
                    new MyPageScenario(model)
                );
        }
    }
}
