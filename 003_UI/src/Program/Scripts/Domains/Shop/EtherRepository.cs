/*
 * Ether shop access for the UI, plus the request object for an ether exchange. EtherRepository is
 * a lazily created shared instance that forwards list, rate and exchange calls to an EtherLoader
 * over the ApiClient. ExchangeEther turns parallel lists of ethers and counts into an id-to-count
 * map for the exchange request.
 */
using System.Collections.Generic;
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Http.Shop;
using Program.Scripts.Infrastructures.Loaders.Shop;
using UI.Scripts.UIEnum;
using UniRx;
using Vexe.Runtime.Extensions;

namespace Program.Scripts.Domains.Shop
{
    public class EtherRepository : IEtherRepository
    {
        private static EtherRepository _instance;
        private readonly EtherLoader _loader;

        public EtherRepository(EtherLoader loader)
        {
            _loader = loader;
        }

        public static EtherRepository Instance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = new EtherRepository(new EtherLoader(new EtherHttp(ApiClient.GetInstance())));

            return _instance;
        }

        public IObservable<List<ShopEtherData>> GetList()
        {
            return _loader.GetList();
        }

        public IObservable<EtherRateData> SetTransformRate()
        {
            return _loader.SetTransformRate();
        }

        public IObservable<Unit> TransformEther(ExchangeEther exchangeEther)
        {
            return _loader.TransformEther(exchangeEther);
        }
    }

    public class ExchangeEther
    {
        public ExchangeEther(ShopEtherData exchangeEtherData, List<ShopEtherData> transformEther,
            List<int> count)
        {
            ExchangeEtherData = exchangeEtherData;

            // transFormEther.dictionaryにcountを追加
            TransformEther = new Dictionary<int, int>();
            // count must line up by index with transformEther and be at least as long. For
            // example, IDs [3, 5] with counts [2, 0] give {3: 2}. A repeated ID with a nonzero
            // count makes Dictionary.Add throw.
            transformEther.Foreach((x, i) =>
            {
                // 0個なら、ディクショナリに入れない.
                if (count[i] != 0)
                {
                    TransformEther.Add(x.ID, count[i]);
                }
            });
        }

        public ShopEtherData ExchangeEtherData { get; }
        public Dictionary<int, int> TransformEther { get; }
    }
}
