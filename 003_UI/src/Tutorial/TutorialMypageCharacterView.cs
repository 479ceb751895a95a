/*
 * Shows a character and plays its fade animations. Awake starts loading the whole-character sprite
 * for _characterId into _image. If a RawImage is assigned, Awake also fills it with a render
 * texture built from _myPageCharacterView and shows it; OnDestroy calls RemoveRenderTexture.
 * FadeIn and FadeOut each run one animator state as a coroutine that is stopped if this component
 * is destroyed.
 */
using UI.Scripts.Common.AssetBundle;
using UI.Scripts;
using UI.Scripts.Parts;
using UI.Scripts.Utils.RenderTextureNode;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Tutorial
{
    public class TutorialMypageCharacterView : MonoBehaviour
    {
        [SerializeField]
        private string _characterId;

        [SerializeField]
        [HeaderAttribute("キャラクター画像")]
        private Image _image;

        [SerializeField]
        private Animator _animator;

        /// <summary>
        /// キャラクターのRenderTexture用
        /// </summary>
        [SerializeField]
        private GameObject _myPageCharacterView;
        [SerializeField]
        private RawImage _characterRenderTexture;

        public void FadeIn()
        {
            Observable.FromCoroutine(_ => _animator.PlayAsync("MypageCharacter_FadeIn"))
                .Subscribe()
                .AddTo(this);
        }

        public void FadeOut()
        {
            Observable.FromCoroutine(_ => _animator.PlayAsync("MypageCharacter_FadeOut"))
                .Subscribe()
                .AddTo(this);
        }

        private void Awake()
        {
            MyPageCharacterImageLoader.LoadWholeCharacter(_characterId)
                .Subscribe(sprite =>
                {
                    _image.sprite = sprite;
                }).AddTo(this);

            SetRenderTexture();
        }
        private void SetRenderTexture()
        {
            // With no RawImage assigned, no render texture is set up, though OnDestroy still calls
            // RemoveRenderTexture.
            if(_characterRenderTexture == null)
            {
                return;
            }
            _characterRenderTexture.texture = RenderTextureNode.SetRenderTexture(_myPageCharacterView.transform);
            _characterRenderTexture.gameObject.SetActive(true);
        }

        void OnDestroy()
        {
            RenderTextureNode.RemoveRenderTexture();
        }
    }
}
