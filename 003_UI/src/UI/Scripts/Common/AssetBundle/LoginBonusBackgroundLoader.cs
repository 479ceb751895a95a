/*
 * Loads a login bonus background Sprite from the shared login_bonus/background bundle as
 * "LoginBonusBackground_" plus the resource ID.
 */
using UniRx;
using UnityEngine;
using AssetBundles;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// オンラインマニュアル/07_AssetBundle/00_ロード系の命名規則表.xlsxに記載しています。
    /// 名前	形式
    /// AssetBundle名	login_bonus/background
    /// ロードファイル名 LoginBonusBackground_{ResourceId}
    /// </summary>
    public class LoginBonusBackgroundLoader
    {
        const string ASSET_BUNDLE_NAME = "login_bonus/background";
        const string RESOURCE_NAME_FORMAT = "LoginBonusBackground_{0}";

        public static IObservable<Sprite> Load(string resourceID)
        {
            // A null or empty ID returns an empty observable, so the caller gets completion with
            // no sprite and nothing is loaded.
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }
            return AssetBundleManager.OnLoadAsset<Sprite>(ASSET_BUNDLE_NAME, string.Format(RESOURCE_NAME_FORMAT, resourceID));
        }
    }
}
