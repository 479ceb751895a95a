/*
 * Process-wide entry point for the player's owned item lists. One instance is built in the static
 * constructor over an ItemLoader, a HavingItemRepository and the shared ApiClient, and every
 * public method forwards to that loader. The four list getters reach the repository, so each call
 * issues a request. The cache methods only change the loader's ItemCache, which those getters do
 * not read. Category arguments should be the static Category instances, because the cache compares
 * keys by object identity.
 */
using System.Collections.Generic;
using Program.Scripts.Components.Communication;
using UniRx;

namespace Program.Scripts.Domains.Item {
    /// <summary>
    ///  持つアイテムリストの呼び出し窓口(Singleton)
    /// </summary>
    public class Context : IItemContext {
        private static readonly Context _instance;
        private ItemLoader _havingItemLoader;

        /// <summary>
        /// シングルトンインスタンス用のコンストラクタ
        /// </summary>
        static Context () {
            _instance = new Context (new ItemLoader (new HavingItemRepository(ApiClient.GetInstance())));
        }

        /// <summary>
        /// 内部処理用にはデフォルトコンストラクタを用意しておく
        /// </summary>
        private Context (ItemLoader havingItemLoader) {
            _havingItemLoader = havingItemLoader;
        }

        public static Context Instance => _instance;

        /// <summary>
        /// 持つアイテムのアイテムカテゴリ取得
        /// </summary>
        public IObservable<List<Item>> GetItemList () {
            return  _havingItemLoader.GetItemList();
        }

        /// <summary>
        /// ポイント系通貨の取得
        /// </summary>
        public IObservable<List<Item>> GetPointCurrencyList () {
            return _havingItemLoader.GetPointCurrencyList();
        }

        /// <summary>
        /// 無償上の通貨の取得
        /// </summary>
        public IObservable<List<Item>> GetFreePaymentPointCurrencyList()
        {
            return _havingItemLoader.GetFreePaymentPointCurrencyList();
        }
        
        /// <summary>
        /// 進化素材ドメインの取得
        /// </summary>
        public IObservable<List<Item>> GetEvolutionMaterialList () {
            return _havingItemLoader.GetEvolutionMaterialList();
        }

        /// <summary>
        /// 対象カテゴリのみ情報の更新
        /// </summary>
        public void ClearCache (Category category) {
            _havingItemLoader.ClearCache(category);
        }

        /// <summary>
        /// 全てのキャッシュデータを消去
        /// </summary>
        public void AllClearCache () {
            _havingItemLoader.AllClearCache();
        }

        /// <summary>
        /// キャッシュの追加/更新/削除
        /// </summary>
        /// <param name="category">対象カテゴリ</param>
        /// <param name="item">該当アイテム</param>
        public void UpdateOrInsertOrDeleteCache (Category category, Item item) {
            // An item whose Count is zero or less removes that ID from an already cached category
            // instead of updating it.
            _havingItemLoader.UpdateOrInsertOrDeleteCache(category, item);

        }

        /// <summary>
        /// キャッシュの追加/更新/削除
        /// </summary>
        /// <param name="category">対象カテゴリ</param>
        /// <param name="items">該当アイテム群</param>
        public void UpdateOrInsertOrDeleteCache (Category category, List<Item> items) {
            _havingItemLoader.UpdateOrInsertOrDeleteCache(category, items);
        }
    }
}
