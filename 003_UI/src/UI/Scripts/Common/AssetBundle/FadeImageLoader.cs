/*
 * Loads the one fixed Sprite FadeImage_BattleResult from the common/common_fade bundle; nothing
 * varies from call to call.
 */
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// オンラインマニュアル/06_AssetBundle/00_ロード系の命名規則表.xlsxに記載しています。
    /// 名前	形式
    /// AssetBundle名	common/common_fade
    /// ロードファイル名	FadeImage_BattleResult
    /// </summary>
    public static class FadeImageLoader
    {
        const string ASSET_BUNDLE_NAME = "common/common_fade";
        const string FADE_IMAGE_RESOURCE_NAME = "FadeImage_BattleResult";

        /// <summary>
        /// Returns AssetBundleManager's observable as it is, with no filtering or caching here.
        /// </summary>
        public static IObservable<Sprite> Load()
        {
            return AssetBundleManager.OnLoadAsset<Sprite>(ASSET_BUNDLE_NAME, FADE_IMAGE_RESOURCE_NAME);
        }
    }
}
