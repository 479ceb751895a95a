/*
 * Loads a side episode sprite whose bundle and asset names both embed the ID unchanged.
 */
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// サイドストーリー画像読み込み用
    /// </summary>
    public class SideEpisodeImageLoader
    {
        private const string ASSET_BUNDLE_NAME_FORMAT = "episode/episode_side_{0}";
        private const string RESOURCE_NAME_FORMAT = "EpisodeSideImage_{0}";

        public static IObservable<Sprite> Load(string resourceID)
        {
            // There is no empty check. An empty ID still requests episode/episode_side_ and
            // EpisodeSideImage_.
            return AssetBundleManager.OnLoadAsset<Sprite>(
                string.Format(ASSET_BUNDLE_NAME_FORMAT, resourceID),
                string.Format(RESOURCE_NAME_FORMAT, resourceID)
            );
        }
    }
}
