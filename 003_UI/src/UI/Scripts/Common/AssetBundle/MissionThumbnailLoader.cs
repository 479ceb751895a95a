/*
 * Loads a mission thumbnail Sprite from the mission/mission_thumbnail bundle as
 * "MissionThumbnail_" plus the resource ID.
 */
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// オンラインマニュアル/07_AssetBundle/00_ロード系の命名規則表.xlsxに記載しています。
    /// 名前	形式
    /// AssetBundle名	mission/mission_thumbnail
    /// ロードファイル名	MissionThumbnail_{GraphicCategory}0001
    /// 
    /// マスタ「MissionI18NMaster」の「GraphicCategory」を参照
    /// サムネイルが存在しない場合はマスタ「GraphicCategoryMaster」 の「ResourceID」を参照してください
    /// (例：MissionThumbnail_Mis0081, MissionThumbnail_CaseA0001)
    /// </summary>
    public class MissionThumbnailLoader
    {
        const string ASSET_BUNDLE_NAME = "mission/mission_thumbnail";
        const string RESOURCE_NAME_FORMAT = "MissionThumbnail_{0}";

        public static IObservable<Sprite> Load(string resourceID)
        {
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }
            // ASSET_BUNDLE_NAME has no placeholder, so Format returns it unchanged and all
            // thumbnails share one bundle. "Mis0081" gives asset "MissionThumbnail_Mis0081", and
            // null or empty IDs have already returned an empty observable.
            return AssetBundleManager.OnLoadAsset<Sprite>(
                string.Format(ASSET_BUNDLE_NAME, resourceID),
                string.Format(RESOURCE_NAME_FORMAT, resourceID));
        }
    }
}
