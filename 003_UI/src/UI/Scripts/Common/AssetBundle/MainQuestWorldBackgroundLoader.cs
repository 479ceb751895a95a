/*
 * Loads the single fixed world background Sprite for the main quest from the
 * quest/backgroundimage/top bundle.
 */
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// オンラインマニュアル/07_AssetBundle/00_ロード系の命名規則表.xlsxに記載しています。
    /// 名前	形式
    /// AssetBundle名	quest/backgroundimage/top
    /// ロードファイル名	MainQuestWorldBackgroundImage
    /// </summary>
    public class MainQuestWorldBackgroundLoader
    {
        const string ASSET_BUNDLE_NAME = "quest/backgroundimage/top";
        const string WORLD_BACKGROUND_NAME = "MainQuestWorldBackgroundImage";
        
        /// <summary>
        /// Takes no ID, so every call asks for the same bundle and asset.
        /// </summary>
        public static IObservable<Sprite> LoadBackground()
        {
            return AssetBundleManager.OnLoadAsset<Sprite>(
                ASSET_BUNDLE_NAME,
                WORLD_BACKGROUND_NAME);
        }

    }
}
