/*
 * Loads stamp sprites from the single stamp/stamp bundle. The int overload turns a number into the
 * string form, and the string overload builds the asset name. Zero or an empty string gives an
 * empty observable.
 */
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// スタンプを読み込みのローダー
    /// </summary>
    public class StampLoader
    {
        private const string ASSET_BUNDLE_NAME_FORMAT = "stamp/stamp";
        private const string RESOURCE_NAME_FORMAT = "Stamp_{0}";

        public static IObservable<Sprite> Load(int resourceID)
        {
            if (resourceID == 0)
            {
                return Observable.Empty<Sprite>();
            }

            // int -> intからstringに置き換えた時に元Excelのファイル命名に合わせる
            // resourceIDは4ケタに揃える
            return Load($"Stmp{resourceID:D4}");
        }

        public static IObservable<Sprite> Load(string resourceID)
        {
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }

            // For example, 12 becomes Stmp0012 and then the asset Stamp_Stmp0012. A string ID is
            // used exactly as passed.
            return AssetBundleManager.OnLoadAsset<Sprite>(
                ASSET_BUNDLE_NAME_FORMAT,
                string.Format(RESOURCE_NAME_FORMAT, resourceID)
            );
        }
    }
}
