/*
 * Loads a tutorial sprite from the single tutorial bundle, using the error-reporting load call.
 */
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// チュートリアル用画像ローダー
    /// </summary>
    public class TutorialImageLoader
    {
        private const string ASSET_BUNDLE_NAME = "tutorial";
        /// <summary>
        /// D4 pads only numbers. The string that Load passes is inserted unchanged, so callers must
        /// supply the four-digit form.
        /// </summary>
        private const string RESOURCE_NAME_FORMAT = "TutorialImage_Tuto{0:D4}";

        public static IObservable<Sprite> Load(string resourceID)
        {
            return AssetBundleManager.OnLoadAssetWithError<Sprite>(
                ASSET_BUNDLE_NAME,
                string.Format(RESOURCE_NAME_FORMAT, resourceID)
            );
        }
    }
}
