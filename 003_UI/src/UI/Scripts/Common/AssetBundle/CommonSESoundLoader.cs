/*
 * Builds names for UI sound effects and loads them as AudioClips through AssetBundleManager,
 * returning the observable it gives. Common and special effects each have their own bundle path
 * and asset name pattern. The same ID fills both the bundle path and the asset name, so each ID
 * maps to its own bundle.
 */
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// オンラインマニュアル/07_AssetBundle/00_ロード系の命名規則表.xlsxに記載しています。
    /// コモンSE
    /// 名前	形式
    /// AssetBundle名（沢山の音源）	preinstall/se/se_ui/common/0000
    /// AssetBundle名（単体の音源）	preinstall/se/se_ui/common/0001
    /// ロードファイル名	Se_Ui_Common_%04d
    /// 
    /// パフェ演出などSE
    /// 名前	形式
    /// AssetBundle名（沢山の音源）	preinstall/se/se_ui/special/0000
    /// AssetBundle名（単体の音源）	preinstall/se/se_ui/special/0001
    /// ロードファイル名	Se_Ui_Special_%04d
    /// </summary>
    public static class CommonSESoundLoader
    {
        /// <summary>
        /// {0:D4} pads the ID to at least four digits, so ID 12 gives
        /// "preinstall/se/se_ui/common/0012". IDs above 9999 print every digit, and negative IDs
        /// keep their sign, as in "-0012".
        /// </summary>
        const string SE_COMMON_ASSETBUNDLE_NAME = "preinstall/se/se_ui/common/{0:D4}";
        const string SE_SPECAIL_ASSETBUNDLE_NAME = "preinstall/se/se_ui/special/{0:D4}";
        const string COMMON_SE_NAME = "Se_Ui_Common_{0:D4}";
        const string SPECIAL_SE_NAME = "Se_Ui_Special_{0:D4}";

        /// <summary>
        /// The ID is not checked, so 0 loads bundle 0000 and asset Se_Ui_Common_0000.
        /// </summary>
        public static IObservable<AudioClip> LoadCommonSE(int commonSEID)
        {
            return AssetBundleManager.OnLoadAsset<AudioClip>(
                string.Format(SE_COMMON_ASSETBUNDLE_NAME, commonSEID),
                string.Format(COMMON_SE_NAME, commonSEID));
        }

        /// <summary>
        /// Works like LoadCommonSE but uses the special paths: ID 1 gives bundle
        /// "preinstall/se/se_ui/special/0001" and asset "Se_Ui_Special_0001".
        /// </summary>
        public static IObservable<AudioClip> LoadSpecialSE(int specialSEID)
        {
            return AssetBundleManager.OnLoadAsset<AudioClip>(
                string.Format(SE_SPECAIL_ASSETBUNDLE_NAME, specialSEID),
                string.Format(SPECIAL_SE_NAME, specialSEID));
        }
    }
}
