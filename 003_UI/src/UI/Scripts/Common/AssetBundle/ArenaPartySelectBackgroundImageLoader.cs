/*
 * Loads one fixed background sprite from the "arena/background/party_select" bundle; the key
 * constant has no placeholders and is used unchanged, so every call asks for the same asset.
 */
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// アリーナページ用の背景画像をアセットバンドルからロードするクラス
    /// </summary>
    public class ArenaPartySelectBackgroundImageLoader
    {
        private const string ASSET_BUNDLE_NAME = "arena/background/party_select";
        private const string BACKGROUND_IMAGE_RESOURCE_FORMAT = "PartySelectArenaBackground_Sysbg0023";

        public static IObservable<Sprite> LoadImage()
        {
            // メインページの背景画像のキーを作る
            var key = BACKGROUND_IMAGE_RESOURCE_FORMAT;
            return AssetBundleManager.OnLoadAsset<Sprite>(ASSET_BUNDLE_NAME, key);
        }
    }
}
