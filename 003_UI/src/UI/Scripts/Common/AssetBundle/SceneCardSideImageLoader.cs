/*
 * Loads one side-extension sprite for a scene card. The bundle is chosen by the first ID, and both
 * IDs are used in the asset name.
 */
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// シーンカードの側面拡張画像用のローダー
    /// </summary>
    public class SceneCardSideImageLoader
    {
        private const string ASSET_BUNDLE_NAME_FORMAT = "episode/episode_scene_card_{0:D4}";
        private const string RESOURCE_NAME_FORMAT = "SceneCardSideImage_Scen{0:D4}_{1:D1}";

        /// <summary>
        /// シーンカード側面拡張用画像の読み込みを行う
        /// </summary>
        /// <param name="resourceID1"></param>
        /// <param name="resourceID2"></param>
        /// <returns></returns>
        public static IObservable<Sprite> Load(int resourceID1, int resourceID2)
        {
            // IDs 12 and 3 give the bundle episode/episode_scene_card_0012 and the asset
            // SceneCardSideImage_Scen0012_3. There is no zero check, so 0 still loads ..._0000.
            return AssetBundleManager.OnLoadAsset<Sprite>(
                string.Format(ASSET_BUNDLE_NAME_FORMAT, resourceID1),
                string.Format(RESOURCE_NAME_FORMAT, resourceID1, resourceID2)
            );
        }
    }
}
