/*
 * Loads title page assets from the title/background bundle. Load returns the fixed
 * TitlePageBackground_Up prefab, and LoadImage returns a sprite named from the ID. Neither method
 * checks its input.
 */
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// タイトルページのアセット読み込みを行う
    /// </summary>
    public static class TitlePageBackgroundLoader
    {
        private const string ASSET_BUNDLE_NAME = "title/background";
        private const string RESOURCE_NAME = "TitlePageBackground_Up";
        private const string RESOURCE_NAME_FORMAT = "TitlePageBackground_{0}";

        public static IObservable<GameObject> Load()
        {
            return AssetBundleManager.OnLoadAsset<GameObject>(ASSET_BUNDLE_NAME, RESOURCE_NAME);
        }

        public static IObservable<Sprite> LoadImage(string resourceID)
        {
            // The ID is inserted unchanged, so ID A gives TitlePageBackground_A.
            return AssetBundleManager.OnLoadAsset<Sprite>(ASSET_BUNDLE_NAME, string.Format(RESOURCE_NAME_FORMAT, resourceID));
        }
    }
}
