/*
 * Loads a gacha notice Sprite from a bundle under notice/gacha that is named after the resource
 * ID.
 */
using AssetBundles;
using System;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// オンラインマニュアル/07_AssetBundle/00_ロード系の命名規則表.xlsxに記載しています。
    /// 名前	形式
    /// AssetBundle名	notice/gacha/{メインタイトル}
    /// ロードファイル名	GachaImage_{メインタイトル}
    /// </summary>
    public static class GachaImageLoader
    {
        const string ASSET_BUNDLE_NAME = "notice/gacha/{0}";
        const string GACHA_IMAGE_RESOURCE_FORMAT = "GachaImage_{0}";

        public static IObservable<Sprite> LoadImage(string resourceID)
        {
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }
            // The bundle path uses the lower-cased ID, while the asset name keeps the original
            // case. "Abc" gives bundle "notice/gacha/abc" and asset "GachaImage_Abc". The earlier
            // empty check also keeps ToLower from running on a null.
            return AssetBundleManager.OnLoadAsset<Sprite>(
                string.Format(ASSET_BUNDLE_NAME, resourceID.ToLower()),
                string.Format(GACHA_IMAGE_RESOURCE_FORMAT, resourceID));
        }
    }
}
