/*
 * Links the item repository with one ItemCache, which the constructor creates and this loader
 * owns. The list getters forward straight to the repository and return whatever it emits. The
 * cache methods forward to the ItemCache. The two paths share no state, so updating or clearing
 * the cache has no effect on what the getters return.
 */
using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Domains.Item
{
    public class ItemLoader
    {
        private ItemCache _cache;
        private IHavingItemRepository _havingItemRepository;

        /// <summary>
        /// The repository is not null-checked, so a null one fails on the first list request.
        /// </summary>
        public ItemLoader(IHavingItemRepository repository)
        {
            _cache = new ItemCache();
            _havingItemRepository = repository;
        }

        /// <summary>
        /// 持つアイテム情報の取得
        /// </summary>
        public IObservable<List<Item>> GetItemList()
        {
            return _havingItemRepository.GetItemList();
        }
        
        /// <summary>
        /// ポイント系通貨の取得
        /// </summary>
        public IObservable<List<Item>> GetPointCurrencyList() {
            return _havingItemRepository.GetPointCurrencyList();
        }

        /// <summary>
        /// ガチャチケット専用の取得APIが用意されている為、持つアイテムとして不要な処理なので、runbleとして各ドメインから呼び出してほしい
        /// </summary>
        public IObservable<List<Item>> GetFreePaymentPointCurrencyList()
        {
            return _havingItemRepository.GetFreePaymentPointCurrencyList();
        }
        
        /// <summary>
        /// 進化素材を取得
        /// </summary>
        public IObservable<List<Item>> GetEvolutionMaterialList () {
            return _havingItemRepository.GetEvolutionMaterialList();
        }

        /// <summary>
        /// 全キャッシュの追加/更新
        /// </summary>
        public void UpdateOrInsertOrDeleteCache(Category category, Item item) {
            // The per-item rules, including removal when Count is zero or less, live in
            // ItemCache.Update.
            _cache.Update(category, item);
        }
    
        /// <summary>
        /// キャッシュの追加/更新
        /// </summary>
        public void UpdateOrInsertOrDeleteCache(Category category, List<Item> items) {
            // Items are applied in list order, so a later entry with the same ID overrides an
            // earlier one.
            _cache.Update(category, items);
        }
    
        /// <summary>
        /// 対象カテゴリのみ情報の更新
        /// </summary>
        public void ClearCache(Category category) {
            _cache.Remove(category);
        }
    
        /// <summary>
        /// 全てのキャッシュデータを消去
        /// </summary>
        public void AllClearCache() {
            _cache.Clear();
        }
    }
}
