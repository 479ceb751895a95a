/*
 * Loads background sprites and video clips by asset name from one asset bundle through
 * AssetBundleManager, returning the asset as an observable.
 */
using AssetBundles;
using UniRx;
using UnityEngine;
using UnityEngine.Video;

namespace BattleStage.Scripts.Domain.BackGround
{
    public static class BackGroundResourceLoader
    {
        /// <summary>
        /// Both loaders read this single bundle, so every background asset name must exist in it.
        /// </summary>
        private const string ASSET_BUNDLE_NAME = "battle/fl_resource";

        /// <summary>
        /// 画像を取得
        /// </summary>
        public static IObservable<Sprite> LoadImage(string resourceName)
        {
            //画像の取得先はフィールドの背景素材と同一のAssetBundle
            return AssetBundleManager.OnLoadAsset<Sprite>(ASSET_BUNDLE_NAME, resourceName);
        }

        /// <summary>
        /// ムービーを取得
        /// </summary>
        public static IObservable<VideoClip> LoadMovie(string resourceName)
        {
            //ムービーの取得先はフィールドの背景素材と同一のAssetBundle
            return AssetBundleManager.OnLoadAsset<VideoClip>(ASSET_BUNDLE_NAME, resourceName);
        }
    }
}
