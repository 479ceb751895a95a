/*
 * Loads a user icon Sprite from the single common/user_image bundle. The resource ID changes only
 * the asset name, which is "UserIcon_" followed by the ID.
 */
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// オンラインマニュアル/07_AssetBundle/00_ロード系の命名規則表.xlsxに記載しています。
    /// コモンユーザーイメージ
    /// 名前	形式
    /// AssetBundle名	common/user_image
    /// ロードファイル名	UserIcon_X     ※1
    /// ※1
    /// バナー広告のユーザーアイコンは
    /// banner/00_情報/00_広告バナー画像一覧.xlsx
    /// のResourceIDのバリエーション欄を参照。
    /// Inspector上にあるResouceIDの列に表示されています
    /// 
    /// 具体的に言うと現状（２０１５年１１月１２日）、
    /// UserIcon_0002と言う形式で要求される。
    /// </summary>
    public static class CommonUserImageLoader
    {
        const string USERICON_ASSETBUNDLENAME = "common/user_image";
        const string USERICON_ASSETNAME_FORMAT = "UserIcon_{0}";

        public static IObservable<Sprite> LoadUserImageIcon(string resourceID)
        {
            // A null or empty ID returns an empty observable that completes without a value, and
            // no load is requested.
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }
            // The ID is used as given, with no padding, so "0002" gives "UserIcon_0002".
            return AssetBundleManager.OnLoadAsset<Sprite>(
                USERICON_ASSETBUNDLENAME,
                string.Format(USERICON_ASSETNAME_FORMAT, resourceID));
        }
    }
}
