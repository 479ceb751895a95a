/*
 * Loads an event episode Sprite whose bundle name and asset name both end in the resource ID, so
 * each episode has its own bundle.
 */
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// オンラインマニュアル/07_AssetBundle/00_ロード系の命名規則表.xlsxに記載しています。
    /// 名前	形式
    /// AssetBundle名	episode/episode_event_SU1_1
    /// ロードファイル名	EpisodeEventImage_SU1_1
    /// 
    /// 
    /// ResourceID-NumberではなくResourceIDから始めてくだされ
    /// 
    /// </summary>
    public class EventEpisodeImageLoader
    {
        const string ASSET_BUNDLE_NAME_FORMAT = "episode/episode_event_{0}";
        const string RESOURCE_NAME_FORMAT = "EpisodeEventImage_{0}";

        /// <summary>
        /// The ID is not checked for null or empty and goes straight into both names. "SU1_1" gives
        /// bundle "episode/episode_event_SU1_1" and asset "EpisodeEventImage_SU1_1".
        /// </summary>
        public static IObservable<Sprite> Load(string resourceID)
        {
            return AssetBundleManager.OnLoadAsset<Sprite>(
                string.Format(ASSET_BUNDLE_NAME_FORMAT, resourceID),
                string.Format(RESOURCE_NAME_FORMAT, resourceID));
        }
    }
}
