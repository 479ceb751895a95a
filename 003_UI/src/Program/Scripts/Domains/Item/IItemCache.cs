/*
 * Per-category item cache: check whether a category is cached, get its items, update it with one
 * or many items, remove one category, or clear everything.
 */
using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Domains.Item
{
    public interface IItemCache
    {
        bool IsCache(Category category);
        IObservable<List<Item>> Get(Category category);
        void Update(Category category, Item item);
        void Update(Category category, List<Item> items);
        void Remove(Category category);
        void Clear();
    }
}
