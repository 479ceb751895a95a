/*
 * Talks to the shop showcase endpoints: it lists a showcase's goods, buys a sales item and checks
 * a sales item. Each call builds its path from the showcase ID, plus the sales item ID for buy and
 * check. It then casts the returned protobuf list to the expected message and converts the first
 * one through a factory. None of these methods limits the observable with First, so they emit once
 * for every response the client produces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Models;
using Program.Scripts.Domains.Shop;
using ProtoBuf;
using UI.Scripts.UIEnum;
using UniRx;
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Factories.Shop;

namespace Program.Scripts.Infrastructures.Http.Shop
{
    public class GoodsHttp : IGoodsHttp
    {
        private readonly IApiClient _client;

        private const string API_LIST = "/shop/show_cases/{0}";

        /// <summary>
        /// Showcase 4 and item 9 give /shop/show_cases/4/sales_items/9/buy. The check path differs
        /// only in its last segment.
        /// </summary>
        private const string API_BUY_GOODS_FORMAT = "/shop/show_cases/{0}/sales_items/{1}/buy";
        
        private const string API_CHECK_GOODS_FORMAT = "/shop/show_cases/{0}/sales_items/{1}/check";

        public GoodsHttp(IApiClient apiClient)
        {
            _client = apiClient;
        }
        
        public IObservable<GoodsGroup> GetList(int showCaseId)
        {
            var req = string.Format(API_LIST, showCaseId);
            return _client.Get(req).Select(MakeListFromProtobufs);
        }

        /// <summary>
        /// Cast and LINQ First throw when the response is empty or its first message is not a
        /// ShowCase, and the observable then ends with that error.
        /// </summary>
        GoodsGroup MakeListFromProtobufs(List<IExtensible> protobufs)
        {
            return protobufs.Cast<App.Models.ShowCase>()
                            .Select(GoodsGroupFactory.Make)
                            .First();
        }

        public IObservable<Program.Scripts.Domains.Shop.ShopBuyResult> BuyGoods(int showcaseID, int salesItemID)
        {
            string apiFormat = string.Format(API_BUY_GOODS_FORMAT, showcaseID, salesItemID);
            
            // The purchase sends an empty body; the path alone identifies the item.
            var postModel = new List<IExtensible>() { };
            
            return _client.Post(apiFormat, postModel)
                .Select(protobufs =>
                    protobufs.Cast<App.Models.ShopBuyResult>().Select(ShopBuyResultFactory.Make).First());
        }
        
        public IObservable<Program.Scripts.Domains.Shop.CheckSalesItemResult> CheckGoods(int showcaseID, int salesItemID)
        {
            string apiFormat = string.Format(API_CHECK_GOODS_FORMAT, showcaseID, salesItemID);

            return _client.Post(apiFormat)
                .Select(protobufs =>
                    protobufs.Cast<App.Models.CheckSalesItemResult>().Select(CheckSalesItemResultFactory.Make).First());
        }
    }
}
