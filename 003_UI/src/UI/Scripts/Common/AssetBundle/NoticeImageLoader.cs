/*
 * Loads a notice sprite from a bundle for each ID under notice/notice. The ID is lowercased only
 * for the bundle name.
 */
using AssetBundles;
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    public static class NoticeImageLoader
    {
        private const string ASSET_BUNDLE_NAME = "notice/notice/{0}";
        private const string GACHA_IMAGE_RESOURCE_FORMAT = "NoticeImage_{0}";

        public static IObservable<Sprite> LoadImage(string resourceID)
        {
            // Only the empty string is screened here. A null ID passes this check and then throws
            // at ToLower.
            if (resourceID == string.Empty)
            {
                return Observable.Empty<Sprite>();
            }

            return AssetBundleManager.OnLoadAsset<Sprite>(
                string.Format(ASSET_BUNDLE_NAME, resourceID.ToLower()),
                string.Format(GACHA_IMAGE_RESOURCE_FORMAT, resourceID)
            );
        }
    }
}
