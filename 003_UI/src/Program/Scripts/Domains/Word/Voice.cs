/*
 * Describes one voice clip tied to a word: the word ID picks the asset bundle and the resource ID
 * names the clip inside it. A null or empty resource ID means the voice does not exist, and
 * AudioClip then returns null without touching asset bundles.
 */
using AssetBundles;
using UnityEngine;

namespace Program.Scripts.Domains.Word
{
    public class Voice
    {
        /// <summary>
        /// The word ID is zero-padded to four digits; for example, ID 12 gives
        /// outgame/voice/ch0012.
        /// </summary>
        const string ASSET_BUNDLE_NAME_FORMAT = "outgame/voice/ch{0:D4}";
        
        readonly ID _wordID;
        readonly int _index;
        readonly string _resourceID;

        public Voice(ID wordID, int index, string resourceID)
        {
            _wordID = wordID;
            _index = index;
            _resourceID = resourceID;
        }

        public AudioClip AudioClip
        {
            get
            {
                if (!Exists())
                {
                    return null;
                }
                
                var getAssetBundleNameFromWordID = GetAssetBundleNameFromWordID();
                var assetBundleResource = AssetBundleManager.LoadAssetAsync<AudioClip>(getAssetBundleNameFromWordID, _resourceID);
                // A null load request also makes the property return null instead of an asset.
                if (assetBundleResource == null)
                {
                    return null;
                }
                return assetBundleResource.GetAsset<AudioClip>();
            }
        }

        public bool Exists()
        {
            return !string.IsNullOrEmpty(_resourceID);
        }

        string GetAssetBundleNameFromWordID()
        {
            return string.Format(ASSET_BUNDLE_NAME_FORMAT, _wordID.Value);
        }
    }
}
