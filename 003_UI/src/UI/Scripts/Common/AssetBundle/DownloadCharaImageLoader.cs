/*
 * Loads downloadable character Sprites from three bundles that share one asset-name pattern. Each
 * of the three methods picks its own bundle and turns an integer resource ID into the asset name.
 * The same ID therefore gives the same asset name in every bundle, and only the bundle differs.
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
    /// AssetBundle名①	title/character_info1
    /// ロードファイル名	DownloadCharaImage_Ch%04d
    /// 名前	形式
    /// AssetBundle名②	title/character_info2
    /// ロードファイル名	DownloadCharaImage_Ch%04d
    /// 名前	形式
    /// AssetBundle名③	title/character_info3
    /// ロードファイル名	DownloadCharaImage_Ch%04d
    /// </summary>
    public class DownloadCharaImageLoader
    {
        const string FIRST_ASSET_BUNDLE_NAME = "title/character_info1";
        const string SECOND_ASSET_BUNDLE_NAME = "title/character_info2";
        const string THIRD_ASSET_BUNDLE_NAME = "title/character_info3";
        /// <summary>
        /// ID 5 gives "DownloadCharaImage_Ch0005", and IDs longer than four digits print in full.
        /// </summary>
        const string RESOURCE_NAME_FORMAT = "DownloadCharaImage_Ch{0:D4}";

        public static IObservable<Sprite> LoadFirst(int resourceID)
        {
            // 0 is treated as no resource and gives an empty observable. Negative IDs are not
            // rejected and format with a sign, so -5 gives "DownloadCharaImage_Ch-0005".
            if (resourceID == 0)
            {
                return Observable.Empty<Sprite>();
            }
            return AssetBundleManager.OnLoadAsset<Sprite>(
                FIRST_ASSET_BUNDLE_NAME,
                string.Format(RESOURCE_NAME_FORMAT, resourceID));
        }

        /// <summary>
        /// Same check and asset name as LoadFirst, but reads from title/character_info2.
        /// </summary>
        public static IObservable<Sprite> LoadSecond(int resourceID)
        {
            if (resourceID == 0)
            {
                return Observable.Empty<Sprite>();
            }
            return AssetBundleManager.OnLoadAsset<Sprite>(
                SECOND_ASSET_BUNDLE_NAME,
                string.Format(RESOURCE_NAME_FORMAT, resourceID));
        }

        /// <summary>
        /// Same check and asset name as LoadFirst, but reads from title/character_info3.
        /// </summary>
        public static IObservable<Sprite> LoadThird(int resourceID)
        {
            if (resourceID == 0)
            {
                return Observable.Empty<Sprite>();
            }
            return AssetBundleManager.OnLoadAsset<Sprite>(
                THIRD_ASSET_BUNDLE_NAME,
                string.Format(RESOURCE_NAME_FORMAT, resourceID));
        }

    }
}
