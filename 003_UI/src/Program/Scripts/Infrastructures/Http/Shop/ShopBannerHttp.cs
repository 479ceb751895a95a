/*
 * Loads the shop's advertising banners with one GET and converts every Advertising message in the
 * response into a Banner through ShopBannerFactory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Models;
using Program.Scripts.Domains.Shop;
using ProtoBuf;
using UniRx;
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Factories.Shop;

namespace Program.Scripts.Infrastructures.Http.Shop
{
    public class ShopBannerHttp : IShopBannerHttp
    {
        private readonly IApiClient _client;
        
        private const string API_LIST = "/shop/advertising";

        public ShopBannerHttp(IApiClient apiClient)
        {
            _client = apiClient;
        }

        public IObservable<List<Banner>> GetList()
        {
            return _client.Get(API_LIST)
                .Select(MakeListFromProtobufs);
        }

        /// <summary>
        /// Keeps every message in response order, so an empty response yields an empty list rather
        /// than an error.
        /// </summary>
        List<Banner> MakeListFromProtobufs(List<IExtensible> protobufs)
        {
            return protobufs.Cast<Advertising>()
                    .Select(ShopBannerFactory.Make)
                    .ToList();
        }
    }
}
