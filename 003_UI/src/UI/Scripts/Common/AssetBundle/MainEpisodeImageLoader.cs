/*
 * Loads a main episode Sprite whose bundle name and asset name both end in the resource ID, so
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
    /// AssetBundle名	episode/episode_main_SM1_1
    /// ロードファイル名	EpisodeMainImage_SM1_1
    /// 
    /// ResourceID-NumberではなくResourceIDから始めてくだされ
    /// </summary>
    public class MainEpisodeImageLoader
    {
        const string ASSET_BUNDLE_NAME_FORMAT = "episode/episode_main_{0}";
        const string RESOURCE_NAME_FORMAT = "EpisodeMainImage_{0}";

        /// <summary>
        /// The ID is not checked for null or empty. "SM1_1" gives bundle
        /// "episode/episode_main_SM1_1" and asset "EpisodeMainImage_SM1_1".
        /// </summary>
        public static IObservable<Sprite> Load(string resourceID)
        {
            return AssetBundleManager.OnLoadAsset<Sprite>(
                string.Format(ASSET_BUNDLE_NAME_FORMAT, resourceID),
                string.Format(RESOURCE_NAME_FORMAT, resourceID));
        }
    }
}
