/*
 * Reads the player's sub-currency from the sub-currency endpoint. An empty response yields 0.
 * Otherwise the first message is cast to SubCurrency, which throws if it is another type, and its
 * count is returned.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Communication;
using UniRx;
using ProtoBuf;
using App.Models;

namespace Program.Scripts.Domains.Item
{
    public class SubCurrencyRepository : ISubCurrencyRepository
    {
        private IApiClient _client;
        private const string SUB_CURRENCY_END_POINT = "/sub_currency";

        public SubCurrencyRepository(IApiClient apiClient)
        {
            _client = apiClient;
        }
        
        public IObservable<int> GetSubCurrency()
        {
            return _client.Get(SUB_CURRENCY_END_POINT).Select(MakeByProtobufs);
        }

        /// <summary>
        /// Only the first message is read; any further messages are ignored.
        /// </summary>
        private int MakeByProtobufs(IList<IExtensible> protobufs) {
            if (protobufs.Count < 1) {
                return 0;
            }
            return protobufs.Cast<SubCurrency>().First().count;
        }
    }
}
