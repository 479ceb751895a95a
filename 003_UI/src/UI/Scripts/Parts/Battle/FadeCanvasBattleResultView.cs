/*
 * Wraps a Fade component for the battle result screen. Bind loads a mask sprite and applies its
 * texture to the FadeImage. Both StartFadeIn overloads fade in at FADE_SPEED and then set this
 * object's active state, which hides it by default.
 */
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Battle {
    public class FadeCanvasBattleResultView : MonoBehaviour {
        /// <summary>
        /// フェードイン・フェードアウトの速さ。
        /// </summary>
        private const float FADE_SPEED = 0.7f;

        [Header("FadeMask画像")]
        [SerializeField] private FadeImage _fadeMaskImage;

        [Header("FadeScript")]
        [SerializeField] private Fade       _fade;
        
        public void Bind() {
            // The mask image is activated only after its sprite has loaded.
            FadeImageLoader.Load().Subscribe(sprite => {
                _fadeMaskImage.UpdateMaskTexture(sprite.texture);
                _fadeMaskImage.gameObject.SetActive(true);
            }).AddTo(this);
        }

        /// <summary>
        /// Returns immediately. The active state changes only when the fade's completion callback
        /// runs.
        /// </summary>
        public void StartFadeIn(bool IsActive = false) {
            _fade.FadeIn(FADE_SPEED, () => {
                gameObject.SetActive(IsActive);
            });
        }

        /// <summary>
        /// Yields whatever Fade.FadeIn returns. callback runs after the active state is set and
        /// must not be null, because it is invoked without a check.
        /// </summary>
        public System.Collections.IEnumerator StartFadeIn(System.Action callback, bool IsActive = false)
        {
            yield return _fade.FadeIn(FADE_SPEED, () => {
                gameObject.SetActive(IsActive);
                callback();
            });
        }
    }
}   
