/*
 * Loads arena sprites from the "arena/arena_icon" bundle, building each asset key from a fixed
 * pattern with the number padded to at least four digits; a zero returns an empty observable
 * instead of loading.
 */
using System;
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// アリーナアイコンの画像をアセットバンドルからロードするクラス
    /// </summary>
    public class ArenaIconImageLoader
    {
        private const string ASSET_BUNDLE_NAME = "arena/arena_icon";
        private const string STAGE_ICON_RESOURCE_FORMAT = "ClassIcon_Asti{0:D4}";
        private const string RANKING_ICON_RESOURCE_FORMAT = "UpperLevelRankingIcon_Arnu{0:D4}";

        /// <summary>
        /// アリーナページ用の副次アイコンの画像をロードする
        /// </summary>
        /// <returns></returns>
        public static IObservable<Sprite> LoadClassIcon(int resourceID)
        {
            // ステージのアイコン画像のキーを作る
            if (resourceID.Equals(0))
            {
                // Empty completes without emitting, so a subscriber gets neither a sprite nor an
                // error for ID 0.
                return Observable.Empty<Sprite>();
            }
            
            // Example: resourceID 12 gives "ClassIcon_Asti0012", 12345 keeps all five digits, and
            // a negative value gets a minus sign before the padded digits.
            var key = string.Format(STAGE_ICON_RESOURCE_FORMAT, resourceID);
            return AssetBundleManager.OnLoadAsset<Sprite>(ASSET_BUNDLE_NAME, key);
        }
        
        public static IObservable<Sprite> LoadRankingIcon(int rank)
        {
            // ステージのアイコン画像のキーを作る
            if (rank.Equals(0))
            {
                return Observable.Empty<Sprite>();
            }
            
            var key = string.Format(RANKING_ICON_RESOURCE_FORMAT, rank);
            return AssetBundleManager.OnLoadAsset<Sprite>(ASSET_BUNDLE_NAME, key);
        }
    }
}
