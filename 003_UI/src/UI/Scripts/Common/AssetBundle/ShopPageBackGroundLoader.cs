/*
 * Loads the one fixed shop page background sprite. No argument is taken, so the bundle and asset
 * are always the same.
 */
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// ショップページの背景ローダー
    /// </summary>
    public class ShopPageBackGroundLoader
    {
        /// <summary>
        /// Both names are constants, so each call asks for the same asset.
        /// </summary>
        private const string ASSET_BUNDLE_NAME = "shop/background";
        private const string SHOP_ICON_RESOURCE_FORMAT = "ShopMainBackground_Sysbg0008";

        public static IObservable<Sprite> LoadShopPageBackGroundImage()
        {
            return AssetBundleManager.OnLoadAsset<Sprite>(ASSET_BUNDLE_NAME, SHOP_ICON_RESOURCE_FORMAT);
        }
    }
}
