/*
 * Loads the images of one limited quest from that quest's own bundle under limited_quest/resource,
 * named by the lower-cased resource ID. Each public method pairs that bundle with its own asset
 * prefix plus the ID as given, and returns the observable from AssetBundleManager. Null or empty
 * IDs get an empty observable instead. Character faces take a different route: a whole atlas
 * texture is loaded, and a Sprite is cut from it for one cell of a 4-by-4 grid.
 */
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// オンラインマニュアル/07_AssetBundle/00_ロード系の命名規則表.xlsxに記載しています。
    /// 名前	形式
    /// AssetBundle名	limited_quest/resource
    /// ロードファイル名	各種リソースの参照先記載を参照
    /// </summary>
    public class LimitedQuestResourceLoader
    {
        const string ASSET_BUNDLE_NAME = "limited_quest/resource/{0}";
        const string EVENT_DATE_RESOURCE_NAME_FORMAT = "LimitedQuestEventDateImage_{0}";
        const string EXCHANGE_PERIOD_RESOURCE_NAME_FORMAT = "LimitedQuestExchangePeriodImage_{0}";
        const string NAVI_CHARACTER_RESOURCE_NAME_FORMAT = "LimitedQuestNaviCharacterImage_{0}";
        const string NAVI_CHARACTER_ATLAS_RESOURCE_NAME_FORMAT = "LimitedQuestNaviCharacterAtlasImage_{0}";
        const string QUEST_CARD_RESOURCE_NAME_FORMAT = "LimitedQuestCard_{0}";
        const string STORY_RESOURCE_NAME_FORMAT = "LimitedQuestStoryImage_{0}";
        const string READING_STORY_RESOURCE_NAME_FORMAT = "LimitedQuestStoryViewImage_{0}";
        /// <summary>
        /// The atlas is taken to be 1024 by 1024 and split into LINE by LINE equal cells, so each
        /// face is 1024 / 4 = 256 pixels square. Changing LINE or the sizes changes the cell math
        /// in LoadCharacterFace.
        /// </summary>
        const int TEXTURE_WIDTH = 1024;
        const int TEXTURE_HEIGHT = 1024;
        const int LINE = 4;
        const int SPRITE_WIDTH = TEXTURE_WIDTH / LINE;
        const int SPRITE_HEIGHT = TEXTURE_HEIGHT / LINE;

        public static IObservable<Sprite> LoadEventDate(string resourceID)
        {
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }

            // Lower-casing applies only to the bundle path. ID "Ab1" gives bundle
            // "limited_quest/resource/ab1" and asset "LimitedQuestEventDateImage_Ab1".
            return AssetBundleManager.OnLoadAsset<Sprite>(
                string.Format(ASSET_BUNDLE_NAME, resourceID.ToLower()),
                string.Format(EVENT_DATE_RESOURCE_NAME_FORMAT, resourceID));
        }

        public static IObservable<Sprite> LoadExchangePeriod(string resourceID)
        {
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }

            return AssetBundleManager.OnLoadAsset<Sprite>(
                string.Format(ASSET_BUNDLE_NAME, resourceID.ToLower()),
                string.Format(EXCHANGE_PERIOD_RESOURCE_NAME_FORMAT, resourceID));
        }

        public static IObservable<Sprite> LoadCharacter(string resourceID)
        {
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }

            return AssetBundleManager.OnLoadAsset<Sprite>(
                string.Format(ASSET_BUNDLE_NAME, resourceID.ToLower()),
                string.Format(NAVI_CHARACTER_RESOURCE_NAME_FORMAT, resourceID));
        }

        /// <summary>
        /// faceID counts cells left to right, then top to bottom. Only IDs 0 to 15 fall inside the
        /// 4-by-4 atlas.
        /// </summary>
        public static IObservable<Sprite> LoadCharacterFace(string resourceID, int faceID)
        {
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }
            // X is the column times the cell width. Y counts rows up from the bottom edge, because
            // texture rects start at the bottom-left. faceID 5 is column 1 and row 1 from the top,
            // giving x = 256 and y = (4 - 1 - 1) * 256 = 512; faceID 0 gives x = 0 and y = 768.
            var spriteX = faceID % LINE * SPRITE_WIDTH;
            var spriteY = (LINE - faceID / LINE - 1) * SPRITE_HEIGHT;
            // The offsets are computed before loading and captured by the Select. The Select
            // builds a new Sprite from the texture with its pivot at the bottom-left corner.
            return LoadCharacterFaceTexture(resourceID)
                .Select(texture => Sprite.Create(
                    texture,
                    new Rect(spriteX, spriteY, SPRITE_WIDTH, SPRITE_HEIGHT),
                    Vector2.zero));
        }

        /// <summary>
        /// Has no empty check of its own and relies on LoadCharacterFace to reject null and empty
        /// IDs before ToLower runs.
        /// </summary>
        private static IObservable<Texture2D> LoadCharacterFaceTexture(string resourceID)
        {
            return AssetBundleManager.OnLoadAsset<Texture2D>(
                string.Format(ASSET_BUNDLE_NAME, resourceID.ToLower()),
                string.Format(NAVI_CHARACTER_ATLAS_RESOURCE_NAME_FORMAT, resourceID));
        }

        public static IObservable<Sprite> LoadQuestCardImage(string resourceID)
        {
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }

            return AssetBundleManager.OnLoadAsset<Sprite>(
                string.Format(ASSET_BUNDLE_NAME, resourceID.ToLower()),
                string.Format(QUEST_CARD_RESOURCE_NAME_FORMAT, resourceID));
        }

        public static IObservable<Sprite> LoadStoryCardImage(string resourceID)
        {
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }

            return AssetBundleManager.OnLoadAsset<Sprite>(
                string.Format(ASSET_BUNDLE_NAME, resourceID.ToLower()),
                string.Format(STORY_RESOURCE_NAME_FORMAT, resourceID));
        }

        public static IObservable<Sprite> LoadReadingStoryCardImage(string resourceID)
        {
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }

            return AssetBundleManager.OnLoadAsset<Sprite>(
                string.Format(ASSET_BUNDLE_NAME, resourceID.ToLower()),
                string.Format(READING_STORY_RESOURCE_NAME_FORMAT, resourceID));
        }
    }
}
