/*
 * Loads special quest sprites from the single quest/spquest_pageImage bundle. The two methods
 * differ only in their asset-name format, and zero gives an empty observable.
 */
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// スペシャルクエストのタイプカードの画像用
    /// </summary>
    public static class SpQuestPageImageLoader
    {
        private const string ASSET_BUNDLE_NAME = "quest/spquest_pageImage";
        /// <summary>
        /// The ID is zero-padded to four digits, so 5 gives SpQuestTypeBackground_Spt0005.
        /// </summary>
        private const string BACKGROUND_RESOURCE_FORMAT = "SpQuestTypeBackground_Spt{0:D4}";
        /// <summary>
        /// Same padding rule, so 5 gives SpecialQuestTypeCardBase_Spt0005.
        /// </summary>
        private const string TYPE_CARD_BASE_RESOURCE_FORMAT = "SpecialQuestTypeCardBase_Spt{0:D4}";
        
        public static IObservable<Sprite> LoadBackgroundImage(int resourceId)
        {
            // Zero means there is no background.
            if (resourceId == 0)
            {
                return Observable.Empty<Sprite>();
            }

            return AssetBundleManager.OnLoadAsset<Sprite>(
                ASSET_BUNDLE_NAME,
                string.Format(BACKGROUND_RESOURCE_FORMAT, resourceId)
            );
        }

        public static IObservable<Sprite> LoadQuestTypeCardImage(int resourceId)
        {
            // Zero means there is no type card.
            if (resourceId == 0)
            {
                return Observable.Empty<Sprite>();
            }

            return AssetBundleManager.OnLoadAsset<Sprite>(
                ASSET_BUNDLE_NAME,
                string.Format(TYPE_CARD_BASE_RESOURCE_FORMAT, resourceId)
            );
        }
    }
}
