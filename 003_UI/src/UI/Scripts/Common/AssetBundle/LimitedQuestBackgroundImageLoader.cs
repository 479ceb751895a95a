/*
 * Loads a limited-quest background Sprite from a separate bundle for each ID, under
 * limited_quest/background.
 */
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// オンラインマニュアル/07_AssetBundle/00_ロード系の命名規則表.xlsxに記載しています。
    /// 名前	形式
    /// AssetBundle名	limited_quest/background/{ResourceName}
    /// ロードファイル名	LimitedQuestBackgroundImage_{ResourceID}
    /// </summary>
    public class LimitedQuestBackgroundImageLoader
    {
        const string ASSET_BUNDLE_NAME = "limited_quest/background/{0}";
        const string RESOURCE_NAME_FORMAT = "LimitedQuestBackgroundImage_{0}";

        public static IObservable<Sprite> Load(string resourceID)
        {
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }

            // The bundle path uses the lower-cased ID, matching Unity's lower-case AssetBundle
            // names, while the asset name keeps the original case. "Ab1" gives
            // "limited_quest/background/ab1" and "LimitedQuestBackgroundImage_Ab1".
            return AssetBundleManager.OnLoadAsset<Sprite>(
                string.Format(ASSET_BUNDLE_NAME, resourceID.ToLower()),
                string.Format(RESOURCE_NAME_FORMAT, resourceID));
        }
    }
}
