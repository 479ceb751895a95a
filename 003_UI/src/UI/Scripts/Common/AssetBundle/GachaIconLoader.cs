/*
 * Loads gacha icon Sprites from the single icon/icon_gacha_designated bundle by adding a resource
 * ID to "GachaIcon_". One method takes the ID from the caller. The other two pass fixed IDs for
 * the period-limited and pick-up icons through the same format.
 */
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// オンラインマニュアル/07_AssetBundle/00_ロード系の命名規則表.xlsxに記載しています。
    /// 名前	形式
    /// AssetBundle名	icon/icon_gacha_designated
    /// ロードファイル名	GachaIcon_X     ※1
    /// 
    /// ※1
    /// アイコン画像のマスターデータは
    /// gacha/01_pickup/00_pickup_icon.xlsx
    /// のResouceIDを参照。
    /// 可変部分はResourceIDOrdinalNoとなっている。
    /// 
    /// 具体的に言うと現状（２０１５年１１月４日）、
    /// GachaIcon_G0004と言う形式で要求される。
    /// </summary>
    public static class GachaIconLoader
    {
        const string ASSET_BUNDLE_NAME = "icon/icon_gacha_designated";
        const string GACHA_ICON_RESOURCE_FORMAT = "GachaIcon_{0}";
        /// <summary>
        /// Fixed IDs used by LoadPeriodLimitedIcon and LoadPickupIcon. They give the asset names
        /// "GachaIcon_Gaic0002" and "GachaIcon_Gaic0004".
        /// </summary>
        const string PERIOD_LIMITED_ICON_RESOUCE_ID = "Gaic0002";
        const string PICK_UP_ICON_RESOUCE_ID = "Gaic0004";

        public static IObservable<Sprite> LoadGachaIconImage(string resourceID)
        {
            // A null or empty ID returns an empty observable instead of requesting the bare name
            // "GachaIcon_".
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }
            return AssetBundleManager.OnLoadAsset<Sprite>(
                ASSET_BUNDLE_NAME,
                string.Format(GACHA_ICON_RESOURCE_FORMAT, resourceID));
        }

        public static IObservable<Sprite> LoadPeriodLimitedIcon()
        {
            return AssetBundleManager.OnLoadAsset<Sprite>(
                ASSET_BUNDLE_NAME,
                string.Format(GACHA_ICON_RESOURCE_FORMAT, PERIOD_LIMITED_ICON_RESOUCE_ID));
        }

        public static IObservable<Sprite> LoadPickupIcon()
        {
            return AssetBundleManager.OnLoadAsset<Sprite>(
                ASSET_BUNDLE_NAME,
                string.Format(GACHA_ICON_RESOURCE_FORMAT, PICK_UP_ICON_RESOUCE_ID));
        }
    }
}
