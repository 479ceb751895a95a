/*
 * Provides function-blockade information by handing calls to a FunctionBlockadeLoader built over
 * FunctionBlockadeHttp. GetInstance creates one shared instance on ApiClient.GetInstance() the
 * first time it is called and returns that same instance afterwards. The public constructor builds
 * its own loader over a client the caller supplies, so instances made that way share nothing with
 * the shared one.
 */
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.FunctionBlockade;
using Program.Scripts.Infrastructures.Http.FunctionBlockade;
using Program.Scripts.Infrastructures.Loaders.FunctionBlockade;
using UniRx;

namespace Program.Scripts.Domains.Character
{
    public class FunctionBlockadeRepository : IFunctionBlockadeRepository
    {
        private static FunctionBlockadeRepository _instance;

        private readonly FunctionBlockadeLoader _functionBlockadeLoader;

        private FunctionBlockadeRepository(FunctionBlockadeLoader functionBlockadeLoader)
        {
            _functionBlockadeLoader = functionBlockadeLoader;
        }

        public FunctionBlockadeRepository(IApiClient apiCLient)
        {
            _functionBlockadeLoader = new FunctionBlockadeLoader(new FunctionBlockadeHttp(apiCLient));
        }

        public static FunctionBlockadeRepository GetInstance()
        {
            if (_instance != null) return _instance;

            _instance = new FunctionBlockadeRepository(new FunctionBlockadeLoader(new FunctionBlockadeHttp(ApiClient.GetInstance())));

            return _instance;
        }

        public IObservable<FunctionBlockadeInfo> GetFunctionBlockadeList()
        {
            // Returns the loader's observable unchanged; nothing is cached or caught here.
            return _functionBlockadeLoader.GetFunctionBlockadeList();
        }
    }
}
