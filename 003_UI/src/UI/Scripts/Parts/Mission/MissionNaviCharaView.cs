/*
 * Switches a navigation character's facial expression by changing opacity. Awake instantiates
 * every face prefab as a child of this object. Bind stores the view model, and ChangeFace makes
 * the face whose name matches fully opaque and the rest transparent.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Mission;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.Parts.Mission
{
    public class MissionNaviCharaView : MonoBehaviour
    {
        [SerializeField, Header("ナビキャラ表情差分")]
        GameObject[] _naviCharaFaceAnimation;

        IMissionNaviCharaViewModel _viewModel;

        /// <summary>
        /// With image ID X and face 3, the name is "X_anime_03"; the face number is padded to two
        /// digits.
        /// </summary>
        const string PREFAB_NAME_FORMAT = "{0}_anime_{1:D2}";
        const float PREFAB_DISPLAY_OPACITY = 1.0f;
        const float PREFAB_HIDE_OPACITY = 0.0f;

        readonly List<GameObject> _naviCharaFaceAnimationList = new List<GameObject>();

        void Awake()
        {
            _naviCharaFaceAnimation.Foreach(x =>
            {
                var animation = Instantiate(x, transform, false);
                // Unity gives an instantiated clone a "(Clone)" suffix. Restoring the prefab name
                // lets ChangeFace match names exactly.
                animation.name = x.name;
                _naviCharaFaceAnimationList.Add(animation);
            });
        }

        public void Bind(IMissionNaviCharaViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// Requires Bind first, because the name is built from the view model. If no instance
        /// matches, every face is hidden.
        /// </summary>
        public void ChangeFace(int faceId)
        {
            string prefabName = string.Format(PREFAB_NAME_FORMAT, _viewModel.NaviCharaImageID, faceId);
            _naviCharaFaceAnimationList.Foreach(prefab =>
            {
                float opacity = prefab.name == prefabName ? PREFAB_DISPLAY_OPACITY : PREFAB_HIDE_OPACITY;
                ChangeOpacity(prefab, opacity);
            });
        }

        /// <summary>
        /// An instance without a Script_SpriteStudio_Root component keeps its current opacity.
        /// </summary>
        void ChangeOpacity(GameObject prefab, float opacity)
        {
            var spriteStudio = prefab.GetComponent<Script_SpriteStudio_Root>();
            if (spriteStudio != null)
            {
                spriteStudio.RateOpacity = opacity;
            }
        }
    }
}
