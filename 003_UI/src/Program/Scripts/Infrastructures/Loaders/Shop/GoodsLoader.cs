/*
 * Forwards shop goods calls to an IGoodsHttp: listing a showcase's goods, buying a sales item and
 * checking one. The constructor is private, so GetInstance is the only way to get a loader. It
 * builds one shared loader over a GoodsHttp that uses ApiClient.GetInstance().
 */
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Shop;
using Program.Scripts.Infrastructures.Http.Shop;
using UniRx;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Infrastructures.Loaders.Shop
{
    public class GoodsLoader
    {
        private readonly IGoodsHttp _http;
        
        private static GoodsLoader _instance;

        private GoodsLoader(IGoodsHttp http)
        {
            _http = http;
        }

        /// <summary>
        /// The first call creates the loader and stores it in the static field, and later calls
        /// return that same object, so the ApiClient captured on the first call stays in use.
        /// </summary>
        public static GoodsLoader GetInstance()
        {
            if(_instance != null)
            {
                return _instance;
            }
            _instance = new GoodsLoader(new GoodsHttp(ApiClient.GetInstance()));
            return _instance;
        }

        public IObservable<GoodsGroup> GetList(int showCaseID)
        {
            return _http.GetList(showCaseID);
        }

        public IObservable<ShopBuyResult> BuyGoods(int showCaseID, int salesItemID)
        {
            return _http.BuyGoods(showCaseID, salesItemID);
        }

        /// <summary>
        /// Takes the same showcase and sales item pair as BuyGoods but returns a
        /// CheckSalesItemResult instead of buying.
        /// </summary>
        public IObservable<CheckSalesItemResult> CheckGoods(int showcaseID, int salesItemID)
        {
            return _http.CheckGoods(showcaseID, salesItemID);
        }
    }
}
