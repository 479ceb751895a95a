/*
 * Each call is keyed by a showcase ID; buying and checking also take a sales item ID.
 */
using UniRx;

namespace Program.Scripts.Domains.Shop
{
    public interface IGoodsRepository
    {
        IObservable<GoodsGroup> GetList(int showCaseID);
        IObservable<ShopBuyResult> BuyGoods(int showCaseID, int salesItemID);
        IObservable<CheckSalesItemResult> CheckGoods(int showCaseID, int salesItemID);
    }
}
