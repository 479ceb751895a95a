using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Domains.Item
{
    public interface IHavingItemRepository
    {
        /// <summary>
        /// アイテム一覧
        /// </summary>
        IObservable<List<Item>> GetItemList();
        
        /// <summary>
        /// ポイント通貨一覧
        /// </summary>
        IObservable<List<Item>> GetPointCurrencyList();

        /// <summary>
        /// フリー通貨一覧
        /// </summary>
        IObservable<List<Item>> GetFreePaymentPointCurrencyList();

        /// <summary>
        /// エーテル一覧
        /// </summary>
        IObservable<List<Item>> GetEvolutionMaterialList();
    }
}
