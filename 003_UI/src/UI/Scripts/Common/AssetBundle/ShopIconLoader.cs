/*
 * Loads shop icon sprites from the single icon/icon_shop_designated bundle. The int overload turns
 * a number into the string form, and the string overload builds the asset name and loads it. Zero
 * or an empty string gives an empty observable.
 */
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// ショップのアイコンを読み込みのローダー
    /// </summary>
    public static class ShopIconLoader
    {
        private const string ASSET_BUNDLE_NAME = "icon/icon_shop_designated";

        private const string SHOP_ICON_RESOURCE_FORMAT = "ShopIcon_{0}";

        /// <summary>
        /// ショップのアイコンを読み込む
        /// </summary>
        /// <param name="resourceID"></param>
        /// <returns></returns>
        public static IObservable<Sprite> LoadShopIconImage(int resourceID)
        {
            if (resourceID == 0)
            {
                return Observable.Empty<Sprite>();
            }

            // For example, 7 becomes Shic0007, which is then loaded as ShopIcon_Shic0007. Numbers
            // wider than four digits keep all their digits.
            return LoadShopIconImage($"Shic{resourceID:D4}");
        }
        
        /// <summary>
        /// ショップのアイコンを読み込む
        /// </summary>
        /// <param name="resourceID"></param>
        /// <returns></returns>
        public static IObservable<Sprite> LoadShopIconImage(string resourceID)
        {
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }

            // Every icon comes from the same bundle, so only the asset name varies.
            return AssetBundleManager.OnLoadAsset<Sprite>(
                ASSET_BUNDLE_NAME,
                string.Format(SHOP_ICON_RESOURCE_FORMAT, resourceID)
            );
        }
    }
}
