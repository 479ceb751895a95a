/*
 * In-memory item lists keyed by Category, whose keys compare by reference. Get wraps the stored
 * list itself, so any change a caller makes to that list reaches the cache. Update merges one item
 * at a time by ID. A Count of zero or less deletes every entry with that ID, a known ID is
 * replaced in place, and an unknown ID is appended.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;

namespace Program.Scripts.Domains.Item
{
    public class ItemCache : IItemCache
    {
        private Dictionary<Category, List<Item>> _havingItemCache;
        
        public ItemCache()
        {
            _havingItemCache = new Dictionary<Category, List<Item>>();
        }
        /// <summary>
        /// キャッシュデータが存在しているか
        /// </summary>
        public bool IsCache(Category category) {
            // A category whose stored list is empty still counts as cached.
            return _havingItemCache.ContainsKey(category);
        }
        /// <summary>
        /// アイテムリストの取得
        /// データがなければ空のアイテムリストをそのまま返す
        /// </summary>
        public IObservable<List<Item>> Get(Category category) {
            // A missing category gives a new empty list, and that list is not stored.
            if (_havingItemCache.ContainsKey(category)) {
                return Observable.Return(_havingItemCache[category]);
            }
            return Observable.Return(new List<Item>());
        }
        /// <summary>
        /// キャッシュデータの消去
        /// </summary>
        public void Remove(Category category)
        {
            if (_havingItemCache.ContainsKey(category)) {
                _havingItemCache.Remove(category);
            }
        }
        /// <summary>
        /// 全キャッシュデータの消去
        /// </summary>
        public void Clear()
        {
            _havingItemCache.Clear();
        }
        /// <summary>
        /// キャッシュデータの追加・更新
        /// 見つからなければ追加
        /// </summary>
        public void Update(Category category, Item item) {
            // For example, with [id 1 ×3, id 2 ×1] cached: id 2 ×5 replaces index 1, id 3 ×2 is
            // appended, and id 1 ×0 removes the entry at index 0.
            if (_havingItemCache.TryGetValue(category, out var items)) {
                // Index of the first entry with the same ID, or -1 when there is none.
                var updateIndex = items
                    .Select((value, index) => new { Index = index, Item = value })
                    .Where(x => x.Item.ID == item.ID)
                    .Select(y => y.Index)
                    .DefaultIfEmpty(-1)
                    .First();
                
                // Deletion is checked first, so a zero-count item never stays in an existing list.
                if (DeleteCache(items, item)) {
                    return;
                }
                // Exactly one of these two acts: UpdateCache for a found index, InsertCache for
                // -1.
                UpdateCache(updateIndex, items, item);
                InsertCache(updateIndex, items, item);
                return;
            }
            // A new category starts with this item even when its Count is zero, because the delete
            // check only runs for existing lists.
            _havingItemCache.Add(category, new List<Item>{item});
        }
        /// <summary>
        /// 入れ物のアイテムを使用した、キャッシュ更新、追加
        /// </summary>
        public void Update(Category category, List<Item> items) {
            foreach (var item in items)
            {
                Update(category, item);
            }
        }
        
        private void UpdateCache(int index, List<Item> items, Item item)
        {
            if (index == -1) {
                return;
            }
            items[index] = item;
        }

        private void InsertCache(int index, List<Item> items, Item item)
        {
            if (index != -1) 
            {
                return;
            }
            items.Add(item);
        }

        /// <summary>
        /// キャッシュ内にあれば、削除、削除した場合更新処理を行わない
        /// </summary>
        private bool DeleteCache(List<Item> items, Item item)
        {
            if (item.Count <= 0) {
                items.RemoveAll(x => x.ID == item.ID);
                return true;
            }
            return false;
        }
    }
}
