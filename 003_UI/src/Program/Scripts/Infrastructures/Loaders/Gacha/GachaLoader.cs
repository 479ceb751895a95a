/*
 * Forwards gacha requests to IHavingGachaHttp without caching or mapping: listing gacha
 * categories, and buying by gacha ID, which yields a ReceivedGachaResult.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Gacha;
using Program.Scripts.Domains.GachaCategory;
using Program.Scripts.Infrastructures.Http.Gacha;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.Gacha
{
    public class GachaLoader
    {
        private readonly IHavingGachaHttp _gachaHttp;

        public GachaLoader(IHavingGachaHttp http)
        {
            _gachaHttp = http;
        }

        public IObservable<List<GachaCategory>> GetGachaList()
        {
            return _gachaHttp.GetGachaList();
        }

        public IObservable<ReceivedGachaResult> BuyGacha(int gachaID)
        {
            return _gachaHttp.BuyGacha(gachaID);
        }
    }
}
