/*
 * Returns the support usage result, fetching it with FindMyself when needed and otherwise reusing
 * a SupportUsageResultCache for as long as that cache reports itself active.
 */
using Program.Scripts.Domains.SupportUser;
using Program.Scripts.Domains.SupportUser.SupportUsage;
using Program.Scripts.Infrastructures.Caches.SupporterUser;
using Program.Scripts.Infrastructures.Http.SupporterUser;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.SupporterUser
{
    public class ResultLoader
    {
        private readonly ISupporterUserHttp _supporterUserHttp;
        private SupportUsageResultCache _supportUsageResultCache;

        public ResultLoader(ISupporterUserHttp http)
        {
            _supportUsageResultCache = new SupportUsageResultCache(null);
            _supporterUserHttp = http;
        }

        public IObservable<Result> GetSupportUsageResult()
        {
            // Reuse depends only on IsActive. On a fetch, Do replaces the whole cache object with
            // one built from the emitted result, which is why the field is not readonly.
            if (_supportUsageResultCache.IsActive())
            {
                return Observable.Return(_supportUsageResultCache.Result);
            }

            return _supporterUserHttp
                .FindMyself()
                .Do(result => { _supportUsageResultCache = new SupportUsageResultCache(result); });
        }
    }
}
