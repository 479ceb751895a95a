/*
 * Forwards ether shop calls to the IEtherHttp passed in. GetList lists ShopEtherData,
 * SetTransformRate fetches an EtherRateData, and TransformEther sends an ExchangeEther and yields
 * only a Unit.
 */
using Program.Scripts.Domains.Shop;
using Program.Scripts.Infrastructures.Caches;
using Program.Scripts.Infrastructures.Http.Shop;
using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.Shop
{
    public class EtherLoader
    {
        private readonly IEtherHttp _http;

        public EtherLoader(IEtherHttp http)
        {
            _http = http;
        }

        public IObservable<List<ShopEtherData>> GetList()
        {
            return _http.GetList();
        }

        /// <summary>
        /// Takes no argument and returns the EtherRateData emitted by the HTTP layer.
        /// </summary>
        public IObservable<EtherRateData> SetTransformRate()
        {
            return _http.SetTransformRate();
        }

        public IObservable<Unit> TransformEther(ExchangeEther exchangeEther)
        {
            return _http.TransformEther(exchangeEther);
        }
    }
}
