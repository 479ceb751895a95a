/*
 * Loads the one fixed tutorial voice clip through the error-reporting load call.
 */
using UniRx;
using UnityEngine;
using AssetBundles;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// チュートリアル用ボイスローダー
    /// </summary>
    public class TutorialVoiceLoader
    {
        /// <summary>
        /// The bundle and the asset are both constants, so every call asks for the same clip.
        /// </summary>
        private const string ORACLE_VOICE_ASSET_BUNDLE_NAME = "ingame/voice/mob0001";
        private const string ORACLE_VOICE_RESOURCE_NAME = "Vo_Woman_Mob0001_0089_01";

        /// <summary>
        /// チュートリアル最後のオラクルボイスを呼び出す
        /// </summary>
        /// <returns></returns>
        public static IObservable<AudioClip> LoadOracleVoice()
        {
            return AssetBundleManager.OnLoadAssetWithError<AudioClip>(ORACLE_VOICE_ASSET_BUNDLE_NAME,
                ORACLE_VOICE_RESOURCE_NAME);
        }
    }
}
