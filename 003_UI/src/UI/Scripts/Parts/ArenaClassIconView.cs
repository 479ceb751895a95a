/*
 * Loads the arena class icon and, when an image is assigned for it, the class-name text image from
 * one asset bundle, choosing both by the class ID. Update checks every frame until an ID has been
 * set and then calls Initialize once. Initialize starts the loading coroutine and sets _isInit so
 * that Update does not start it again. Both resource names embed the ID zero-padded to four
 * digits: ID 7 gives ClassIcon_Asti0007 and ClassNameTextImage_Asti0007.
 */
using System.Collections;
using AssetBundles;
using UI.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// アリーナのクラスアイコン
    /// </summary>
    public class ArenaClassIconView : MonoBehaviour
    {
        /// <summary>
        /// AssetBundleの名前.
        /// </summary>
        private const string ARENA_ICON_ASSET_BUNDLE_NAME = "arena/arena_icon";

        /// <summary>
        /// AssetBundleリソース名のFormat.
        /// </summary>
        private const string ARENA_ICON_ASSET_BUNDLE_RESOURCE_FORMAT = "ClassIcon_Asti{0:D4}";

        /// <summary>
        /// AssetBundleクラス名テキストリソース名のFormat.
        /// </summary>
        private const string CLASS_NAME_TEXT_IMAGE_ASSET_BUNDLE_RESOURCE_FORMAT = "ClassNameTextImage_Asti{0:D4}";
        
        /// <summary>
        /// アリーナのクラスアイコン
        /// </summary>
        [SerializeField, Header("アリーナクラスアイコン")]
        private Image _arenaClassIconImage;
        
        /// <summary>
        /// Class name Image
        /// </summary>
        [SerializeField, Header("クラス名画像")]
        private Image _classNameTextImage;

        /// <summary>
        /// 初期化済みかどうか
        /// </summary>
        private bool _isInit;

        /// <summary>
        /// class ID of the arena
        /// </summary>
        private int _arenaClassID = -1;

        /// <summary>
        /// A value of -1 means no ID has been set yet. Polling here lets SetArenaClassID be called
        /// at any time before the first load.
        /// </summary>
        private void Update()
        {
            if (_arenaClassID != -1 && !_isInit)
            {
                // Initialize marks the view as initialized, so the loading starts only on the
                // first frame that sees a valid ID.
                Initialize();
            }
        }

        /// <summary>
        /// アリーナクラスIDを設定
        /// </summary>
        /// <param name="arenaClassID">アリーナクラスID</param>
        public void SetArenaClassID(int arenaClassID)
        {
            // Only stores the ID. Update picks it up just while _isInit is false, so an ID set
            // after the first load does not trigger another load by itself.
            _arenaClassID = arenaClassID;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize()
        {
            // Uses whatever ID is stored at the moment of the call, and can also be called
            // directly to load without waiting for Update.
            StartCoroutine(LoadClassIconImage(_arenaClassID));
            _isInit = true;
        }

        /// <summary>
        /// クラスアイコンを取得する。
        /// </summary>
        /// <param name="arenaClassId"></param>
        /// <returns></returns>
        private IEnumerator LoadClassIconImage(int arenaClassId)
        {
            // The icon request is created first. The code yields on the name-image request before
            // waiting on this one.
            var operation = AssetBundleManager.LoadAssetAsync<Sprite>(
                ARENA_ICON_ASSET_BUNDLE_NAME, string.Format(ARENA_ICON_ASSET_BUNDLE_RESOURCE_FORMAT, arenaClassId));

            // The class-name image is optional. With no Image assigned, only the icon is loaded.
            if (_classNameTextImage != null)
            {
                var nameTextImageOperation = AssetBundleManager.LoadAssetAsync<Sprite>(
                    ARENA_ICON_ASSET_BUNDLE_NAME, string.Format(CLASS_NAME_TEXT_IMAGE_ASSET_BUNDLE_RESOURCE_FORMAT, arenaClassId));

                yield return nameTextImageOperation;

                var sprite = nameTextImageOperation.GetAsset<Sprite>();
                // On a null result the image is left as it was, including disabled if it started
                // that way.
                if (sprite != null)
                {
                    _classNameTextImage.sprite = sprite;
                    _classNameTextImage.enabled = true;
                }
            }

            yield return operation;

            var outputSprite = operation.GetAsset<Sprite>();
            if (outputSprite != null)
            {
                // The icon Image is enabled only once a sprite has actually loaded, so a failed
                // load leaves it in its current state.
                _arenaClassIconImage.sprite = outputSprite.SetMeshType(SpriteMeshType.FullRect);
                _arenaClassIconImage.enabled = true;
            }
        }
    }
}
