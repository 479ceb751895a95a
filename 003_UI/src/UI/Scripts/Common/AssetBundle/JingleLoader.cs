using AssetBundles;
using System;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// オンラインマニュアル/06_AssetBundle/00_assetbundle命名規則.xlsxに記載しています。
    /// 名前	形式
    /// AssetBundle名	preinstall/se/se_jingle/0000
    /// ロードファイル名	Se_Jingle_0000
    /// </summary>
    public static class JingleLoader
    {
        const string SE_COMMON_ASSETBUNDLE_NAME = "preinstall/se/se_jingle/{0:D4}";
        const string JINGLE_FILENAME_FORMAT = "Se_Jingle_{0:D4}";

        /// <summary>
        /// The bundle number is taken from the text after the last '_' of the name, and the name is used
        /// as the asset name as given.
        /// </summary>
        public static IObservable<AudioClip> Load(string AudioClipName)
        {
            return AssetBundleManager.OnLoadAsset<AudioClip>(
                    string.Format(SE_COMMON_ASSETBUNDLE_NAME, AudioClipName.Substring(AudioClipName.LastIndexOf('_') + 1)),
                    AudioClipName);
        }

        /// <summary>
        /// ID 3 gives bundle "preinstall/se/se_jingle/0003" and asset "Se_Jingle_0003".
        /// </summary>
        public static IObservable<AudioClip> Load(int id)
        {
            return AssetBundleManager.OnLoadAsset<AudioClip>(
                    string.Format(SE_COMMON_ASSETBUNDLE_NAME, id),
                    string.Format(JINGLE_FILENAME_FORMAT, id));
        }
    }
}
