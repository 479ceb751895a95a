/*
 * Wraps the ether shop endpoints: it reads the ether item list, reads the transfer rates, and
 * posts a transfer that converts several source ethers into one target ether. Read responses are
 * cast to their protobuf types and turned into domain models through the shop factories. The
 * transfer response body is dropped and only completion is reported. The two read calls pass on
 * every emission of the client, while the transfer takes only the first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Models;
using ProtoBuf;
using UI.Scripts.UIEnum;
using UniRx;
using Vexe.Runtime.Extensions;
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Factories.Shop;
using Program.Scripts.Domains.Shop;
using Ether = Program.Scripts.Domains.Shop.ShopEtherData;

namespace Program.Scripts.Infrastructures.Http.Shop
{
    public class EtherHttp : IEtherHttp
    {
        private readonly IApiClient _client;

        private const string API_GET_LIST = "/shop/ether/items";

        private const string API_GET_RATE = "/shop/ether/transfer_rates";

        private const string API_LIST = "/shop/ether/transfer";

        public EtherHttp(IApiClient apiClient)
        {
            _client = apiClient;
        }

        public IObservable<List<Ether>> GetList()
        {
            return _client.Get(API_GET_LIST).Select(SetEtherModel);
        }

        public IObservable<EtherRateData> SetTransformRate()
        {
            return _client.Get(API_GET_RATE).Select(SetEtherRate);
        }

        /// <summary>
        /// Copies every TransferRate message into a list and hands the whole list to
        /// EtherExchangeRateFactory in one call. A message of another type makes Cast throw while
        /// the list is being enumerated.
        /// </summary>
        EtherRateData SetEtherRate(List<IExtensible> proto)
        {
            var etherRates = new List<TransferRate>();

            proto.Cast<TransferRate>().Foreach(x => {
                etherRates.Add(x);
            });
            return EtherExchangeRateFactory.Make(etherRates);
        }

        /// <summary>
        /// Converts the messages one by one in response order, so an empty response yields an empty
        /// list.
        /// </summary>
        List<Ether> SetEtherModel(List<IExtensible> proto)
        {
            List<Ether> etherModels = new List<Ether>();

            proto.Cast<App.Models.Ether>().Foreach(x => {
                etherModels.Add(ShopEtherFactory.Make(x));
            });

            return etherModels;
        }
        
        /// <summary>
        /// Each TransformEther entry maps a source ether ID (the key) to the count to spend (the
        /// value). For example, {3: 10, 5: 2} with target 7 posts toEtherID 7 and two fromEthers
        /// entries. The uint casts make a negative key or count wrap to a large value.
        /// </summary>
        public IObservable<UniRx.Unit> TransformEther(ExchangeEther data)
        {
            var forEthresData = new List<TransferEtherItemParameter>();

            data.TransformEther.Foreach(x =>
            {
                forEthresData.Add(new TransferEtherItemParameter() { fromEtherID = (uint) x.Key, count = (uint)x.Value });
            });
            
            var customData = new TransferEtherParameter()
            {
                toEtherID = (uint)data.ExchangeEtherData.ID
            };
                
            customData.fromEthers.AddRange(forEthresData);
            var protos = new List<IExtensible>() { customData };
            
            return _client.Post(API_LIST, protos).AsUnitObservable().First();
        }
    }
}
