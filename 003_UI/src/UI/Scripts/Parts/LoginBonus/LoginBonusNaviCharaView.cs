/*
 * Shows the login-bonus navigation character with swappable facial expressions. Bind only stores
 * the view model in a reactive property. Start subscribes to that property, and for a non-null
 * model every expression prefab is cloned under this object and kept in a list. Expression changes
 * match clone names against a name built from the resource ID and face number, showing the match
 * at full opacity and hiding the rest.
 */
using UI.Scripts.Interfaces;
using UI.Scripts.Interfaces.LoginBonus;
using UnityEngine;
using Vexe.Runtime.Extensions;
using System.Collections.Generic;
using UniRx;

namespace UI.Scripts.Parts.LoginBonus {
    public class LoginBonusNaviCharaView : MonoBehaviour {
        /// <summary>
        /// ナビキャラ表情差分
        /// </summary>
        [SerializeField, Header("ナビキャラ表情差分")]
        private GameObject[] _naviCharaFaceAnimation;
        /// <summary>
        /// Holds the clones made in Initialize; ChangeFace searches these, not the serialized
        /// source prefabs.
        /// </summary>
        private readonly List<GameObject> _naviCharaFaceAnimationList = new List<GameObject>();

        private ReactiveProperty<ILoginBonusNaviCharaViewModel> _viewModel =
            new ReactiveProperty<ILoginBonusNaviCharaViewModel>();

        private const int NORMAL_FACE = 0;
        private const int SMILE_FACE = 1;
        /// <summary>
        /// For example, resource ID "abc" with face 1 gives "abc_anime_01"; the face number is
        /// zero-padded to two digits.
        /// </summary>
        private const string PREFAB_NAME_FORMAT = "{0}_anime_{1:D2}";
        private const float PREFAB_DISPLAY_OPACITY = 1f;
        private const float PREFAB_HIDE_OPACITY = 0f;

        #region 表示初期化系

        /// <summary>
        /// ビューモデルを紐付ける
        /// </summary>
        /// <param name="viewModel"></param>
        public void Bind(ILoginBonusNaviCharaViewModel viewModel) {
            _viewModel.Value = viewModel;
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="viewModel"></param>
        private void Initialize(ILoginBonusNaviCharaViewModel viewModel) {
            _naviCharaFaceAnimation.Foreach(x => {
                // Each clone takes the source prefab's name, dropping the "(Clone)" suffix Unity
                // adds, because expressions are later found by name.
                var prefab = Instantiate(x, transform, false);
                prefab.name = x.name;
                prefab.gameObject.SetActive(prefab.name == GetPrefabName(NORMAL_FACE, viewModel.NaviCharaImageResourceID));
                _naviCharaFaceAnimationList.Add(prefab);
            });

            // Clones that lack a Sprite Studio root keep the active state set in the loop above.
            ChangeFaceToNormal();
        }

        #endregion
        
        #region 表情差分剪り替え処理

        /// <summary>
        /// 表情差分ノーマルに設定する
        /// </summary>
        public void ChangeFaceToNormal() {
            ChangeFace(NORMAL_FACE, _viewModel.Value.NaviCharaImageResourceID);
        }

        /// <summary>
        /// 表情差分スマイルに設定する
        /// </summary>
        public void ChangeFaceToSmile() {
            ChangeFace(SMILE_FACE, _viewModel.Value.NaviCharaImageResourceID);
        }

        /// <summary>
        /// 表情差分のオブジェクトを非表示にして、ターゲットのオブジェクトを表示する
        /// </summary>
        public void ChangeFace(int faceId, string resourceID) {
            var nextPrefabName = GetPrefabName(faceId, resourceID);

            // Only clones named like the target get full opacity; if none matches, every clone is
            // hidden.
            _naviCharaFaceAnimationList.Foreach(prefab => {
                var opacity = prefab.name == nextPrefabName ? PREFAB_DISPLAY_OPACITY : PREFAB_HIDE_OPACITY;
                ChangeOpacity(prefab, opacity);
            });
        }

        /// <summary>
        /// 表情パターンのプレハブの不透明度を変更する
        /// </summary>
        /// <param name="prefab">Prefab.</param>
        /// <param name="opacity">Opacity.</param>
        private void ChangeOpacity(GameObject prefab, float opacity) {
            Script_SpriteStudio_Root spriteStudio = prefab.GetComponent<Script_SpriteStudio_Root>();
            
            // Clones without a Sprite Studio root are skipped, so neither their opacity nor their
            // visibility changes here.
            if (spriteStudio != null) {
                spriteStudio.RateOpacity = opacity;
                prefab.SetActive(opacity == PREFAB_DISPLAY_OPACITY);
            }
        }

        /// <summary>
        /// プレハブの名称を取得する
        /// </summary>
        /// <returns>プレハブの名称</returns>
        private string GetPrefabName(int faceId, string resourceID) {
            return string.Format(PREFAB_NAME_FORMAT, resourceID, faceId);
        }
        #endregion


        public void Start() {
            // A Bind made before Start is still picked up, since a UniRx reactive property sends
            // its current value to a new subscriber; null values are filtered out.
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
    }
}
