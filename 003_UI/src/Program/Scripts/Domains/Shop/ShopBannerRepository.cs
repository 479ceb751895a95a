/*
 * Lazily builds one shared repository over a banner loader, which uses HTTP on the shared API
 * client, and forwards banner list requests to that loader.
 */
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Http.Shop;
using Program.Scripts.Infrastructures.Loaders.Shop;
using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Domains.Shop
{
    public class ShopBannerRepository : IShopBannerRepository
    {
        static ShopBannerRepository _instance;
        readonly ShopBannerLoader _loader;
        
        /// <summary>
        /// Public, unlike the singleton path, so a caller can supply its own loader; an instance
        /// made here is separate from the one GetInstance returns.
        /// </summary>
        public ShopBannerRepository(ShopBannerLoader loader)
        {
            _loader = loader;
        }

        public static ShopBannerRepository GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }
            _instance = new ShopBannerRepository(new ShopBannerLoader(new ShopBannerHttp(ApiClient.GetInstance())));
            return _instance;
        }
        public IObservable<List<Banner>> GetList()
        {
            return _loader.GetList();
        }
    }

}
