/*
 * Loads a library point Sprite from a bundle named after the resource ID, so each ID has its own
 * bundle.
 */
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// オンラインマニュアル/07_AssetBundle/00_ロード系の命名規則表.xlsxに記載しています。
    /// 名前	形式
    /// AssetBundle名	library/library_point_image_X 　　　　※1
    /// ロードファイル名	LibraryPointImage_X      ※1
    /// 
    /// 　　X：マスタID
    /// </summary>
    public class LibraryPointImageLoader
    {
        const string ASSET_BUNDLE_NAME_FORMAT = "library/library_point_image_{0}";
        const string RESOURCE_NAME_FORMAT = "LibraryPointImage_{0}";

        public static IObservable<Sprite> Load(string resourceID)
        {
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }
            // Calls OnLoadAssetWithError rather than OnLoadAsset. ID "7" gives bundle
            // "library/library_point_image_7" and asset "LibraryPointImage_7", and null or empty
            // IDs have already returned empty above.
            return AssetBundleManager.OnLoadAssetWithError<Sprite>(
                string.Format(ASSET_BUNDLE_NAME_FORMAT, resourceID),
                string.Format(RESOURCE_NAME_FORMAT, resourceID));
        }
    }
}
