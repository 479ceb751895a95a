/*
 * Gives shop code one shared access point for showcase goods. The first GetInstance call wraps the
 * shared GoodsLoader. Listing, buying and checking goods each pass their IDs straight to that
 * loader and return its observable unchanged.
 */
using Program.Scripts.Infrastructures.Loaders.Shop;
using UniRx;

namespace Program.Scripts.Domains.Shop
{
    public class GoodsRepository : IGoodsRepository
    {
        static GoodsRepository _instance;
        readonly GoodsLoader _loader;

        GoodsRepository(GoodsLoader loader)
        {
            _loader = loader;
        }

        /// <summary>
        /// Creates the instance on the first call and reuses it on every later call; the private
        /// constructor makes this the only way to get a repository.
        /// </summary>
        public static GoodsRepository GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }
            _instance = new GoodsRepository(GoodsLoader.GetInstance());
            return _instance;
        }

        public IObservable<GoodsGroup> GetList(int showCaseID)
        {
            return _loader.GetList(showCaseID);
        }

        public IObservable<ShopBuyResult> BuyGoods(int showCaseID, int salesItemID)
        {
            return _loader.BuyGoods(showCaseID, salesItemID);
        }
        
        public IObservable<CheckSalesItemResult> CheckGoods(int showcaseID, int salesItemID)
        {
            return _loader.CheckGoods(showcaseID, salesItemID);
        }
    }

}
