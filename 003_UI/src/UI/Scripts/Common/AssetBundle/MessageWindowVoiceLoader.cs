/*
 * Loads a character voice AudioClip for the message window, taking both its bundle name and asset
 * name from one resource ID.
 */
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// オンラインマニュアル/07_AssetBundle/00_ロード系の命名規則表.xlsxに記載しています。
    /// </summary>
    public class MessageWindowVoiceLoader
    {
        const string ASSET_BUNDLE_NAME = "ingame/voice/ch{0}";
        const string ASSET_NAME_FORMAT = "Vo_Woman_Ch{0}_0001_01";

        /// <summary>
        /// ID "0012" gives bundle "ingame/voice/ch0012" and asset "Vo_Woman_Ch0012_0001_01". The ID
        /// is not checked, and the result comes from OnLoadAssetWithError.
        /// </summary>
        public static IObservable<AudioClip> LoadVoice(string resourceId)
        {
            return AssetBundleManager.OnLoadAssetWithError<AudioClip>(
                string.Format(ASSET_BUNDLE_NAME, resourceId),
                string.Format(ASSET_NAME_FORMAT, resourceId));
        }
    }
}
