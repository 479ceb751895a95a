/*
 * Loads help Sprites from the help bundle as "HelpImage_" plus a resource ID, with one shortcut
 * method for a fixed mana-diagram ID.
 */
using AssetBundles;
using System;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// オンラインマニュアル/07_AssetBundle/00_ロード系の命名規則表.xlsxに記載しています。
    /// 名前	形式
    /// AssetBundle名	help
    /// ロードファイル名	HelpImage_X ※1
    /// ※1
    /// x=GameParameterMaster.ManaTableID
    /// </summary>
    public class HelpImageLoader
    {
        const string ASSET_BUNDLE_NAME = "help";
        const string HELP_RESOURCE_FORMAT = "HelpImage_{0}";
        const string MANA_DIAGRAM_RESOURCE_ID = "Help0004";

        public static IObservable<Sprite> Load(string resourceID)
        {
            // A null or empty ID returns an empty observable, and no load is requested.
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }
            return AssetBundleManager.OnLoadAsset<Sprite>(
                ASSET_BUNDLE_NAME,
                string.Format(HELP_RESOURCE_FORMAT, resourceID));
        }

        /// <summary>
        /// Passes the fixed ID through Load, so it requests "HelpImage_Help0004" from the same
        /// bundle.
        /// </summary>
        public static IObservable<Sprite> LoadManaDiagram()
        {
            return Load(MANA_DIAGRAM_RESOURCE_ID);
        }
    }
}
