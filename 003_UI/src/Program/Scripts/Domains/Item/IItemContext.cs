using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Domains.Item
{
    /// <summary>
    /// アイテムを保持するコンテキスト
    /// </summary>
    public interface IItemContext
    {
        /// <summary>
        /// アイテム一覧
        /// サーバーからアイテム一覧を取得する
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

        /// <summary>
        /// amount加算時IDで検索して存在しなかったら新規に作成
        /// amount減算時にamountが0になったらキャッシュ削除
        /// </summary>
        void UpdateOrInsertOrDeleteCache(Category category, Item item);

        /// <summary>
        /// amount加算時IDで検索して存在しなかったら新規に作成
        /// amount減算時にamountが0になったらキャッシュ削除
        /// </summary>
        void UpdateOrInsertOrDeleteCache(Category category, List<Item> items);

        /// <summary>
        /// カテゴリーのキャッシュ削除
        /// </summary>
        void ClearCache(Category category);
        
        /// <summary>
        /// 全てのキャッシュ削除
        /// </summary>
        void AllClearCache();
    }
}
