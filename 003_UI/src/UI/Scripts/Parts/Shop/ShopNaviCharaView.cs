/*
 * Keeps one instance of every navigation-character face animation under this object and shows a
 * single face at a time by setting SpriteStudio opacity. Awake creates and names the instances.
 * Bind stores the view model that supplies the character image ID. ChangeFace, which needs Bind to
 * have run, builds the name of the wanted face and makes only the instance with that name opaque.
 */
using System;
using System.Collections.Generic;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Shop;
using UniRx;
using UnityEngine;
using Vexe.Runtime.Extensions;
using Object = UnityEngine.Object;

namespace UI.Scripts.Parts.Shop
{
    /// <summary>
    /// ナビキャラのViewクラス
    /// バインドするとスプライトの表示が行われる。
    /// </summary>
    public class ShopNaviCharaView : MonoBehaviour
    {
        /// <summary> プレハブ名のフォーマット </summary>
        private const string PREFAB_NAME_FORMAT = "{0}_anime_{1:D2}";
        
        /// <summary> プレハブ表示時の透過率 </summary>
        private const float PREFAB_DISPLAY_OPACITY = 1f;
        
        /// <summary> プレハブ非表示時の透過率 </summary>
        private const float PREFAB_HIDE_OPACITY = 0f;

        /// <summary> ナビキャラの表情差分 </summary>
        [SerializeField] [Header("ナビキャラ表情差分")] GameObject[] _naviCharaFaceAnimation;
        
        /// <summary> ViewModel </summary>
        private IShopNaviCharaViewModel _viewModel;

        /// <summary> キャッシュしたプレハブ </summary>
        private readonly List<GameObject> _naviCharaFaceAnimationList = new List<GameObject>();

        /// <summary>
        /// 起動時にナビキャラのプレハブのロードを行う。
        /// </summary>
        private void Awake()
        {
            _naviCharaFaceAnimation.Foreach(x =>
            {
                // Instances are parented here with worldPositionStays false, so they sit at their
                // prefab-local position over this object.
                var prefab = Instantiate(x, this.transform, false);;
                // Unity adds a "(Clone)" suffix to instantiated objects; restoring the prefab name
                // lets ChangeFace find a face by its exact name.
                prefab.name = x.name;
                _naviCharaFaceAnimationList.Add(prefab);
            });
        }

        /// <summary>
        /// バインド
        /// </summary>
        /// <param name="viewModel">ビューモデル</param>
        public void Bind(IShopNaviCharaViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// ナビキャラの表情変更
        /// </summary>
        /// <param name="faceId">表情ID</param>
        public void ChangeFace(int faceId)
        {
            // With an image ID of 12 and faceId 3 the name is "12_anime_03"; the face number is
            // zero-padded to two digits, so the prefabs must be named that way.
            var prefabName = string.Format(PREFAB_NAME_FORMAT, _viewModel.NaviCharaImageID, faceId);
            _naviCharaFaceAnimationList.Foreach(prefab =>
            {
                // Every other instance is made fully transparent, so if no name matches, all faces
                // end up hidden.
                var opacity = prefab.name == prefabName ? PREFAB_DISPLAY_OPACITY : PREFAB_HIDE_OPACITY;
                ChangeOpacity(prefab, opacity);
            });
        }
        
        /// <summary>
        /// 透過率の変更。
        /// </summary>
        /// <param name="prefab">設定変更するプレハブ</param>
        /// <param name="opacity">設定値の透過率</param>
        private void ChangeOpacity(GameObject prefab, float opacity)
        {
            // Objects without a SpriteStudio root component are skipped and keep their current
            // opacity.
            var spriteStudioRoots = prefab.GetComponent<Script_SpriteStudio_Root>();
            if (spriteStudioRoots != null)
            {
                spriteStudioRoots.RateOpacity = opacity;
            }
        }
    }
}
