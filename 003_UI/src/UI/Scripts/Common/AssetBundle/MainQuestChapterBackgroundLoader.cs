/*
 * Loads two Sprites for each chapter, a background and a card base, from one shared bundle. The
 * chapter number becomes a four-digit suffix on the asset name.
 */
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// オンラインマニュアル/07_AssetBundle/00_ロード系の命名規則表.xlsxに記載しています。
    /// 名前	形式
    /// AssetBundle名	quest/mainquest_chapter_background_image
    /// ロードファイル名	ChapterBackground_Cptxxxx
    /// 名前	形式
    /// AssetBundle名	quest/mainquest_chapter_background_image
    /// ロードファイル名	ChapterCardBase_Cptxxxx
    /// </summary>
    public class MainQuestChapterBackgroundLoader
    {
        const string ASSET_BUNDLE_NAME = "quest/mainquest_chapter_background_image";
        /// <summary>
        /// Chapter 7 gives "ChapterBackground_Cpt0007" and "ChapterCardBase_Cpt0007", and numbers
        /// longer than four digits print in full.
        /// </summary>
        const string BACKGROUND_RESOURCE_FORMAT = "ChapterBackground_Cpt{0:D4}";
        const string CARD_BASE_RESOURCE_FORMAT = "ChapterCardBase_Cpt{0:D4}";

        public static IObservable<Sprite> LoadBackground(int chapter)
        {
            // Chapter 0 means no chapter and returns an empty observable. Negative numbers are not
            // rejected and format with a sign.
            if (chapter == 0)
            {
                return Observable.Empty<Sprite>();
            }
            return AssetBundleManager.OnLoadAsset<Sprite>(
                ASSET_BUNDLE_NAME,
                string.Format(BACKGROUND_RESOURCE_FORMAT, chapter));
        }

        /// <summary>
        /// Uses the same check and bundle as LoadBackground; only the asset prefix differs.
        /// </summary>
        public static IObservable<Sprite> LoadCardBase(int chapter)
        {
            if (chapter == 0)
            {
                return Observable.Empty<Sprite>();
            }
            return AssetBundleManager.OnLoadAsset<Sprite>(
                ASSET_BUNDLE_NAME,
                string.Format(CARD_BASE_RESOURCE_FORMAT, chapter));
        }
    }
}
