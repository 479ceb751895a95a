/*
 * Loads a login bonus voice AudioClip. Its bundle path is built from two of the caller's values,
 * and its asset name adds the voice kind.
 */
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using AssetBundles;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// オンラインマニュアル/07_AssetBundle/00_ロード系の命名規則表.xlsxに記載しています。
    /// 名前	形式
    /// AssetBundle名	login_bonus/voice/ボイセID/音声タイプ（Start/ Present/ Receive/ End）
    /// ロードファイル名 Vo_Woman_Login_{ResourceId}_{ボイセID}_{音声タイプ（小文字）}
    /// </summary>
    public class LoginBonusVoiceLoader
    {
        const string ASSET_BUNDLE_NAME_FORMAT = "login_bonus/voice/{0}/{1}";
        const string RESOURCE_NAME_FORMAT = "Vo_Woman_Login_{0}_{1}_{2}";

        /// <summary>
        /// Only voice and voiceSetID fill the bundle path. voiceKind goes into the asset name
        /// alone, as its enum name in lower case, so a member named Start would end the name in
        /// "_start". No argument is checked for null or empty.
        /// </summary>
        public static IObservable<AudioClip> Load(string voice, string voiceSetID, LoginBonusVoiceKind voiceKind)
        {
            return AssetBundleManager.OnLoadAsset<AudioClip>(
                string.Format(ASSET_BUNDLE_NAME_FORMAT, voice, voiceSetID),
                string.Format(RESOURCE_NAME_FORMAT, voice, voiceSetID, voiceKind.ToString().ToLower()));
        }
    }
}
