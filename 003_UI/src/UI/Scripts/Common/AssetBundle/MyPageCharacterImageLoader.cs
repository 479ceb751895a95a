/*
 * Builds asset bundle and asset names from a character resource ID and returns observables for
 * standing pictures, full-body detail pictures and single face cells. Bundle names use the
 * lowercased ID, while asset names keep the ID's original case. The whole and full pictures go
 * through the inherited Load. A face is handled differently: its atlas is loaded straight from
 * AssetBundleManager as a texture, and a 256 by 256 cell is then cut out of it.
 */
using Vexe.Runtime.Extensions;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using AssetBundles;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// マイページキャラ表示用ロード
    /// </summary>
    public class MyPageCharacterImageLoader : BaseLoader
    {
        /// <summary>
        /// Both the standing picture and the face atlas come from this one bundle. For example, ID
        /// Ch01 gives the bundle common/chara/standing_picture_ch01.
        /// </summary>
        private const string ASSET_BUNDLE_NAME_FORMAT = "common/chara/standing_picture_{0}";
        private const string CHARACTER_IMAGE_RESOURCE_FORMAT = "CharacterStandingPictureImage_{0}";
        private const string CHARACTER_FACE_IMAGE_RESOURCE_FORMAT = "CharacterStandingPictureAtlasImage_{0}";
        private const string ASSET_BUNDLE_FULL_FORMAT = "common/chara/full_ver/chara_detail_fullver_{0}";
        private const string CHARACTER_DETAIL_WHOLEBODY_FORMAT = "CharacterDetailWholeBodyVer_{0}";

        private const int TEXTURE_WIDTH = 1024;
        private const int TEXTURE_HEIGHT = 1024;
        /// <summary>
        /// Number of cells per row in the face atlas. The face crop also uses it as the row count
        /// when it flips the Y coordinate.
        /// </summary>
        private const int LINE = 4;
        
        /// <summary>
        /// アセットバンドル上のスプライト一枚目の大きさ
        /// </summary>
        private const int SPRITE_WIDTH = 256;

        private const int SPRITE_HEIGHT = 256;

        public static IObservable<Sprite> LoadCharacter(string resourceID, int diff)
        {
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }

            // Only the bundle name is lowercased, so ID Ch01 gives the asset
            // CharacterStandingPictureImage_Ch01.
            return Load(string.Format(ASSET_BUNDLE_NAME_FORMAT, resourceID.ToLower()),
                string.Format(CHARACTER_IMAGE_RESOURCE_FORMAT, resourceID));
        }

        private const int CHARACTER_WHOLE_DIFF = 0;
        public static IObservable<Sprite> LoadWholeCharacter(string resourceID)
        {
            return LoadCharacter(resourceID, CHARACTER_WHOLE_DIFF);
        }

        /// <summary>
        /// キャラの顔を切り抜いて取る
        /// </summary>
        /// <param name="resourceID"></param>
        /// <param name="faceID"></param>
        /// <returns></returns>
        public static IObservable<Sprite> LoadCharacterFace(string resourceID, int faceID)
        {
            if (resourceID.IsNullOrEmpty())
            {
                return Observable.Empty<Sprite>();
            }

            // The column is faceID mod 4 and the row is faceID div 4. For faceID 6 the column is
            // 2, so x = 2 * 256 = 512.
            var spriteX = faceID % LINE * SPRITE_WIDTH;
            // Texture Y grows upward, so the row is counted from the top. FaceID 6 is row 1,
            // giving y = (4 - 1 - 1) * 256 = 512. FaceID 0 gives y = 768, which is the top-left
            // cell.
            var spriteY = (LINE - faceID / LINE - 1) * SPRITE_HEIGHT;

            // A new Sprite is made for each texture emitted. Its pivot is Vector2.zero, which is
            // the cell's bottom-left corner.
            return LoadCharacterFaceTexture(resourceID).Select(texture => Sprite.Create(texture,
                new Rect(spriteX, spriteY, SPRITE_WIDTH, SPRITE_HEIGHT), Vector2.zero));
        }

        /// <summary>
        /// キャラ顔画像用テクスチャの読み込み
        /// </summary>
        /// <param name="resourceID"></param>
        /// <returns></returns>
        private static IObservable<Texture2D> LoadCharacterFaceTexture(string resourceID)
        {
            // Same bundle as LoadCharacter but a different asset. It is loaded as a Texture2D so
            // that LoadCharacterFace can crop it.
            return AssetBundleManager.OnLoadAsset<Texture2D>(string.Format(ASSET_BUNDLE_NAME_FORMAT, resourceID.ToLower()),
                string.Format(CHARACTER_FACE_IMAGE_RESOURCE_FORMAT, resourceID));
        }

        /// <summary>
        /// キャラ詳細画像の取得
        /// </summary>
        /// <param name="resourceID"></param>
        /// <returns></returns>
        public static IObservable<Sprite> LoadFullCharacter(string resourceID)
        {
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }

            // Detail pictures live in a separate full_ver bundle. Again, only the bundle name is
            // lowercased.
            return Load(string.Format(ASSET_BUNDLE_FULL_FORMAT, resourceID.ToLower()),
                string.Format(CHARACTER_DETAIL_WHOLEBODY_FORMAT, resourceID));
        }
    }
}
