/*
 * Loads a limited-quest title logo Sprite from a separate bundle for each ID, under
 * limited_quest/title_logo.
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
    /// AssetBundle名	limited_quest/title_logo/{ResourceName}
    /// ロードファイル名	LimitedQuestTitleLogo_{ResourceID}
    /// </summary>
    public class LimitedQuestTitleLogoLoader
    {
        const string ASSET_BUNDLE_NAME = "limited_quest/title_logo/{0}";
        const string RESOURCE_NAME_FORMAT = "LimitedQuestTitleLogo_{0}";

        public static IObservable<Sprite> Load(string resourceID)
        {
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }

            // The ID is lower-cased for the bundle path only, so "Ab1" gives bundle
            // "limited_quest/title_logo/ab1" and asset "LimitedQuestTitleLogo_Ab1". The empty
            // check above keeps ToLower from running on a null.
            return AssetBundleManager.OnLoadAsset<Sprite>(
                string.Format(ASSET_BUNDLE_NAME, resourceID.ToLower()),
                string.Format(RESOURCE_NAME_FORMAT, resourceID));
        }
    }
}
