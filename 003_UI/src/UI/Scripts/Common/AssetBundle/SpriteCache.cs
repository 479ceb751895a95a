/*
 * Keeps up to 800 name and sprite pairs in a lazily created singleton list. The list is ordered
 * from least to most recently used: Add appends and drops the front entry when full, and Get moves
 * a hit to the end. As a result, sprites that are read often are evicted last. Lookups are linear
 * scans by name.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// スプライトのキャッシュ
    /// </summary>
    public class SpriteCache
    {
        /// <summary>
        /// The list never grows past this. Add evicts first once the count reaches it.
        /// </summary>
        private const int MAX_STOCK = 800;

        private static SpriteCache _instance;

        private readonly List<CacheSpriteParam> _cacheSprite = new List<CacheSpriteParam>();

        private SpriteCache()
        {
        }

        public static SpriteCache Instance
        {
            // Created on first access, and shared by every caller afterward.
            get { return _instance ?? (_instance = new SpriteCache()); }
        }

        /// <summary>
        /// キャッシュするスプライトを登録
        /// </summary>
        /// <param name="resourceName"></param>
        /// <param name="sprite"></param>
        public void Add(string resourceName, Sprite sprite)
        {
            // The front entry is the one least recently added or read, so removing it keeps the
            // LRU order.
            if (_cacheSprite.Count == MAX_STOCK)
            {
                _cacheSprite.RemoveAt(0);
            }

            // Names are not checked for duplicates. A repeated Add stores another entry, Get
            // returns the first match, and Remove deletes every match.
            _cacheSprite.Add(new CacheSpriteParam(resourceName, sprite));
        }

        /// <summary>
        /// キャッシュを削除する
        /// </summary>
        /// <param name="resourceName"></param>
        public void Remove(string resourceName)
        {
            // Removes all entries with this name. An unknown name leaves the list unchanged.
            _cacheSprite.RemoveAll(x => x.ResourceName == resourceName);
        }

        /// <summary>
        /// 全てのキャッシュを削除する
        /// </summary>
        public void Clear()
        {
            _cacheSprite.Clear();
        }

        /// <summary>
        /// スプライトの取得を行う
        /// LRUアルゴリズムを採用
        /// </summary>
        /// <param name="resourceName"></param>
        /// <returns></returns>
        public Sprite Get(string resourceName)
        {
            var storedCache = _cacheSprite.FirstOrDefault(x => x.ResourceName == resourceName);
            // On a miss it returns null and the order does not change.
            if (storedCache == null) return null;

            // Move to the end of a list
            _cacheSprite.Remove(storedCache);
            // Re-appending marks the entry as most recently used, which puts it furthest from
            // eviction.
            _cacheSprite.Add(storedCache);

            return storedCache.Sprite;
        }

        private class CacheSpriteParam
        {
            public readonly string ResourceName;

            public readonly Sprite Sprite;

            public CacheSpriteParam(string resourceName, Sprite sprite)
            {
                ResourceName = resourceName;
                Sprite = sprite;
            }
        }
    }
}
