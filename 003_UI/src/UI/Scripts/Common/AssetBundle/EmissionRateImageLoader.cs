/*
 * Loads gacha emission-rate Sprites: a summary image and a detailed image, each from its own fixed
 * bundle. Both build the asset name by adding the resource ID to a fixed prefix, but they handle a
 * missing ID differently.
 */
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// オンラインマニュアル/07_AssetBundle/00_ロード系の命名規則表.xlsxに記載しています。
    /// 名前	形式
    /// AssetBundle名	gacha/star_probability_of_occurrence
    /// ロードファイル名	EmissionRateImage_X     ※1
    /// ※1
    /// バナー広告のユーザーアイコンは
    /// banner/00_情報/00_広告バナー画像一覧.xlsx
    /// のResourceIDのバリエーション欄を参照。
    /// Inspector上にあるResouceIDの列に表示されています
    /// 
    /// 具体的に言うと現状（２０１５年１１月１２日）、
    /// EmissionRateImage_Ti0002と言う形式で要求される。
    /// </summary>
    public class EmissionRateImageLoader
    {
        const string EMISSION_RATE_ASSET_BUNDLE_NAME = "gacha/star_probability_of_occurrence";
        const string DETAILED_EMISSION_RATE_ASSET_BUNDLE_NAME = "gacha/individual_probability_of_occurrence";
        const string EMISSION_RATE_RESOURCE_NAME_FORMAT = "EmissionRateImage_{0}";
        const string DETAILED_EMISSION_RATE_RESOURCE_NAME_FORMAT = "EmissionRateDetailImage_{0}";

        public static IObservable<Sprite> LoadEmissionRates(string resourceID)
        {
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }
            // EMISSION_RATE_ASSET_BUNDLE_NAME has no placeholder, so Format returns it unchanged
            // and every ID reads from the same bundle. Only the asset name varies, for example
            // "EmissionRateImage_Ti0002".
            return AssetBundleManager.OnLoadAsset<Sprite>(
                string.Format(EMISSION_RATE_ASSET_BUNDLE_NAME, resourceID),
                string.Format(EMISSION_RATE_RESOURCE_NAME_FORMAT, resourceID));
        }

        /// <summary>
        /// Wraps the ID in a one-item sequence. A null ID is filtered out, but an empty string
        /// passes and is loaded as "EmissionRateDetailImage_". FirstOrDefault passes on only the
        /// first sprite, and emits null when nothing came through. A null ID therefore gives a
        /// single null value, not the empty stream LoadEmissionRates returns.
        /// </summary>
        public static IObservable<Sprite> LoadDetailedEmissionRates(string resourceID)
        {
            return Observable.Return(resourceID)
                .Where(id => id != null)
                .SelectMany(id => AssetBundleManager.OnLoadAsset<Sprite>(
                    DETAILED_EMISSION_RATE_ASSET_BUNDLE_NAME,
                    string.Format(DETAILED_EMISSION_RATE_RESOURCE_NAME_FORMAT, id)))
                .FirstOrDefault();
        }
    }
}
