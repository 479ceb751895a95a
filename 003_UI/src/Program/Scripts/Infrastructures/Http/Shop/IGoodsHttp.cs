/*
 * Shop goods contract keyed by showcase: GetList loads one showcase's GoodsGroup, while CheckGoods
 * and BuyGoods both take a showcase ID together with a sales item ID.
 */
using System;
using Program.Scripts.Domains.Shop;
using UI.Scripts.UIEnum;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.Shop
{
    public interface IGoodsHttp
    {
        /// <summary>
        /// 各ショーケースに並べている商品のリストを返す
        /// </summary>
        /// <returns>指定されたショーケースの商品ドメインのリスト</returns>
        IObservable<GoodsGroup> GetList(int showCaseID);
        /// <summary>
        /// 実際に商品を購入する
        /// </summary>
        /// <returns>購入成功ならドメインを、失敗なら失敗原因を返す</returns>
        IObservable<ShopBuyResult> BuyGoods(int showcaseID,int salesItemID);

        /// <summary>
        /// Emits a CheckSalesItemResult, a separate result type from the ShopBuyResult of BuyGoods.
        /// </summary>
        IObservable<CheckSalesItemResult> CheckGoods(int showcaseID, int salesItemID);
    }
}
