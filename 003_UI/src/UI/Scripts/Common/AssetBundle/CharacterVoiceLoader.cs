/*
 * Resolves voice asset bundle names from a resource id, a trigger number and an index. It then
 * either loads one voice clip or downloads every indexed bundle that the manifest lists for a set
 * of ids. Both paths share GetAssetBundleName, so the names used for downloading match the names
 * used for loading.
 */
using AssetBundles;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.Common.AssetBundle
{
    public class CharacterVoiceLoader
    {
        private const string ASSET_BUNDLE_NAME = "outgame/voice/";
        /// <summary>
        /// With id A, trigger 3 and index 2, the bundle is outgame/voice/A_0003_02 and the clip is
        /// Vo_Woman_A_0003_02 or Vo_Man_A_0003_02.
        /// </summary>
        private const string FORMAT_ASSET_BUNDLE_NAME_CONNECT = "{0}_{1:D4}_{2:D2}";
        private const string CHARACTER_VOICE_RESOURCE_FORMAT = "Vo_Woman_{0}_{1:D4}_{2:D2}";
		private const string CHARACTER_VOICE_RESOURCE_FORMAT_MAN = "Vo_Man_{0}_{1:D4}_{2:D2}";

		/// <summary>
		/// This id maps to the single bundle outgame/voice/Mob0001 whatever the trigger and index,
		/// while the clip name inside that bundle still carries them.
		/// </summary>
		private const string TERRA_RESOURCE_ID = "Mob0001";

        public static IObservable<AudioClip> LoadVoice(string resourceID, int triger, int idx, bool isWoman)
        {
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<AudioClip>();
            }

			string assetBundle = GetAssetBundleName(resourceID, triger, idx);

			string voice_res_format = isWoman ? CHARACTER_VOICE_RESOURCE_FORMAT : CHARACTER_VOICE_RESOURCE_FORMAT_MAN;

            return AssetBundleManager.OnLoadAsset<AudioClip>(assetBundle, string.Format(voice_res_format, resourceID, triger, idx));
            
        }

        public static IObservable<Unit> DownloadVoices(IEnumerable<string> resourceIDs, int triger)
        {
            var assetList = new List<string>();
            // Indices are probed upward from 1 until a bundle name is missing from the manifest,
            // so any gap stops the scan. For the fixed mob identifier every index gives the same
            // name, so the scan stops after its first probe.
            resourceIDs.Foreach(x =>
            {
                var idx = 1;
                while (true)
                {
                    var assetBundle = GetAssetBundleName(x, triger, idx);
                    if (!AssetBundleManager.ManifestAllAssetBundles.ToList().Contains(assetBundle))
                    {
                        break;
                    }
                    
                    assetList.Add(assetBundle);
                    if (x == TERRA_RESOURCE_ID)
                    {
                        break;
                    }
                    idx = idx + 1;
                }
            }
            );
            // Ids are not de-duplicated, so a repeated id adds its bundle names twice; an empty id
            // list passes an empty list on.
            return AssetBundleManager.OnDownloadAssets(assetList);
        }

        private static string GetAssetBundleName(string resourceID, int triger, int idx)
        {
            if (resourceID == TERRA_RESOURCE_ID) return ASSET_BUNDLE_NAME + TERRA_RESOURCE_ID;
            else
            {
                return ASSET_BUNDLE_NAME + string.Format(FORMAT_ASSET_BUNDLE_NAME_CONNECT, resourceID, triger, idx);
            }
        }
    }
}
