/*
 * Fetches the sales items of one shop show case and converts the first ShowCase in the reply to a
 * GoodsGroup. Instance creates a shared object over ApiClient.GetInstance() on first access and
 * reuses it afterwards. The public constructor also accepts any other IApiClient.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Shop;
using Program.Scripts.Infrastructures.Factories.Shop;
using ProtoBuf;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.Payment
{
    public class PaymentItemHttp
    {
        const string API_PATH = "/shop/show_cases/{0}/sales_items";

        readonly IApiClient _client;

        static PaymentItemHttp _instance;

        public PaymentItemHttp(IApiClient client)
        {
            _client = client;
        }

        public static PaymentItemHttp Instance
        {
            get
            {
                if (_instance != null) return _instance;
                _instance = new PaymentItemHttp(ApiClient.GetInstance());
                return _instance;
            }
        }

        public UniRx.IObservable<Domains.Shop.GoodsGroup> GetList()
        {
            // The show case number is fixed, so the path is always
            // "/shop/show_cases/4/sales_items". There is no First here, so every emission the
            // client produces is converted.
            var url = string.Format(API_PATH, 4);
            return _client.Get(url).Select(MakeListFromProtobufs);
        }

        /// <summary>
        /// LINQ First throws InvalidOperationException when the reply is empty; any extra ShowCase
        /// elements are ignored.
        /// </summary>
        Domains.Shop.GoodsGroup MakeListFromProtobufs(List<IExtensible> protobufs)
        {
            return protobufs.Cast<App.Models.ShowCase>()
                .Select(GoodsGroupFactory.Make)
                .First();
        }
    }
}
