/*
 * Loads a character's voice clip from the asset bundle "outgame/voice/" plus the character ID,
 * with an asset name made from a woman or man prefix, the ID and the voice key. For example, ID
 * "C1" and voice "10_2" with isWoman true give "Vo_Woman_C1_10_2", and with false give
 * "Vo_Man_C1_10_2".
 */
using System;
using AssetBundles;
using UI.Scripts.Sound;
using UniRx;
using UnityEngine;
using UnityEngine.Networking;

namespace UI.Scripts.Parts.MyPage
{
    class MyPageCharacterVoice
    {
        private const string ASSET_BUNDLE_NAME = "outgame/voice/";
                
        private const string VOICE_RESOURCE_NAME = "Vo_Woman_";
        private const string VOICE_MAN_RESOURCE_NAME = "Vo_Man_";
        
        private const string TERRA_RESOURCE_ID = "Mob0001";

        private const string FORMAT_RESOURCE_NAME_CONNECT = "{0}{1}_{2}";

        public static IObservable<AudioClip> VoiceLoadAssetBundle(string characterID, string voice, bool isWoman = true)
        {
            return AssetBundleManager.OnLoadAsset<AudioClip>(ASSET_BUNDLE_NAME + characterID, ResourceNameConnect(characterID, voice, isWoman));
        }

        private static string ResourceNameConnect(string resourceID,string voice, bool isWoman = true)
        {
            // The ID held in TERRA_RESOURCE_ID always uses the woman prefix, so for that ID
            // isWoman has no effect.
            if(TERRA_RESOURCE_ID == resourceID)
            {
                return string.Format(FORMAT_RESOURCE_NAME_CONNECT, VOICE_RESOURCE_NAME, resourceID, voice);
            }

            return string.Format(FORMAT_RESOURCE_NAME_CONNECT, isWoman ? VOICE_RESOURCE_NAME : VOICE_MAN_RESOURCE_NAME, resourceID, voice);
        }
    }
}
