/*
 * Loads a shop notice sprite from a bundle for each ID under notice/shop. The asset uses the
 * NoticeImage_ prefix.
 */
using AssetBundles;
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// ショップ画像を読み込み
    /// </summary>
    public static class ShopImageLoader
    {
        private const string ASSET_BUNDLE_NAME = "notice/shop/{0}";
        private const string SHOP_IMAGE_RESOURCE_FORMAT = "NoticeImage_{0}";
        
        public static IObservable<Sprite> LoadImage(string resourceID)
        {
            // Only the empty string is screened. A null ID passes this check and then throws at
            // ToLower.
            if (resourceID == string.Empty)
            {
                return Observable.Empty<Sprite>();
            }

            return AssetBundleManager.OnLoadAsset<Sprite>(
                string.Format(ASSET_BUNDLE_NAME, resourceID.ToLower()),
                string.Format(SHOP_IMAGE_RESOURCE_FORMAT, resourceID)
            );
        }
    }
}
