/*
 * Loads enemy thumbnails for the battle timeline and keeps each returned observable in a static
 * dictionary keyed by the id as given, so later calls with that id reuse the first observable.
 */
using System.Collections.Generic;
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    public class BattleResourceImageEnemyLoader
    {
        private const string ASSET_BUNDLE_NAME_FORMAT = "battle/battle_resource_image_enemy_{0}";
        private const string BATTLE_TIMELIME_RESOURCE_NAME_FORMAT = "BattleEnemyThumbnail_{0}";
        private static Dictionary<string, IObservable<Sprite>> iconCache = new Dictionary<string, IObservable<Sprite>>();
        public static IObservable<Sprite> Load(string resourceID)
        {
            IObservable<Sprite> result;
            if (iconCache.TryGetValue(resourceID, out result))
            {
                return result;
            }
            // The id is lowercased only in the bundle name: "E001" maps to
            // "battle/battle_resource_image_enemy_e001" and "BattleEnemyThumbnail_E001". Ids
            // differing only in case get separate cache entries.
            result = AssetBundleManager.OnLoadAsset<Sprite>(
            string.Format(ASSET_BUNDLE_NAME_FORMAT, resourceID.ToLower()),
            string.Format(BATTLE_TIMELIME_RESOURCE_NAME_FORMAT, resourceID));
            iconCache[resourceID] = result;
            return result;
        }
    }
}
