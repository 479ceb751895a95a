using Program.Scripts.Domains.Shop;
using Program.Scripts.Infrastructures.Http.Shop;
using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.Shop
{
    /// <summary>
    /// Holds banners in a BehaviorSubject that starts with an empty list.
    /// </summary>
    public class ShopBannerLoader
    {
        private readonly IShopBannerHttp _http;
        private readonly BehaviorSubject<List<Banner>> _shopCollection;

        public ShopBannerLoader(IShopBannerHttp http)
        {
            _http = http;
            _shopCollection = new BehaviorSubject<List<Banner>>(new List<Banner>());
        }

        public IObservable<List<Banner>> GetList()
        {
            // Starts a new request on every call, even when the caller never subscribes.
            var requestError = new AsyncSubject<List<Banner>>();
            _http.GetList().Subscribe(_shopCollection.OnNext, requestError.OnError);

            // Skip(1) hides the stored value, so subscribers wait for the next fetch; an error
            // reaches only the callers of this request.
            return _shopCollection.Skip(1).Merge(requestError);
        }
    }
}
