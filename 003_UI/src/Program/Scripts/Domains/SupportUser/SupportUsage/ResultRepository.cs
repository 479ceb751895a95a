/*
 * Lazily builds one shared repository over a support usage loader, which uses the supporter HTTP
 * client on the shared API client. FindMyself returns the loader's observable for the current
 * user's support usage result.
 */
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Http.SupporterUser;
using Program.Scripts.Infrastructures.Loaders.SupporterUser;
using UniRx;

namespace Program.Scripts.Domains.SupportUser.SupportUsage
{
    public class ResultRepository : IResultRepository
    {
        static ResultRepository _instance;
        readonly ResultLoader _resultsLoader;

        ResultRepository(ResultLoader resultsLoader)
        {
            _resultsLoader = resultsLoader;
        }

        public static ResultRepository GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }
            _instance = new ResultRepository(new ResultLoader(new SupportUserHttp(ApiClient.GetInstance())));
            return _instance;
        }
        
        public IObservable<Result> FindMyself()
        {
            return _resultsLoader.GetSupportUsageResult();
        }
    }
}
