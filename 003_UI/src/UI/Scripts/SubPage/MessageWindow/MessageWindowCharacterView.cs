/*
 * Displays one character slot. Bind hides the whole object when the view model has no character;
 * otherwise it shows the object, loads the sprite by image ID and applies the flip. Loads go
 * through a SerialDisposable, so starting a new load disposes the previous subscription and a late
 * sprite from an older ID is not applied. IsCharacterDisplayChanging compares the image ID and
 * flip with a following view model.
 */
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.MessageWindow;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.MessageWindow
{
    public class MessageWindowCharacterView : MonoBehaviour
    {
        [SerializeField]
        [Header("キャラクターImage")]
        private Image _characterImage;

        private IMessageWindowCharacterViewModel _viewModel;

        /// <summary>
        /// True from the start of a load until the loader completes or errors;
        /// IsCharacterImageLoadCompleted reads it.
        /// </summary>
        private bool _characterImageLoading;
        private string _lastLoadedCharacterImageID = string.Empty;
        private SerialDisposable _characterImageLoadSerialDisposable = new SerialDisposable();

        public void Bind(IMessageWindowCharacterViewModel viewModel)
        {
            _viewModel = viewModel;

            if (!viewModel.HasCharacter())
            {
                gameObject.active = false;
                return;
            }

            gameObject.active = true;
            LoadCharacterImage(_viewModel.CharacterImageID);
            // The flip sets the sign of the scale from the flag, so binding twice with the
            // flag on keeps the same orientation.
            ApplyHorizontalFlip(_viewModel.HorizontalFlip);
        }

        private void LoadCharacterImage(string characterImageID)
        {
            // When the ID matches the last load started, the work is skipped, so a character
            // rebound across pages keeps its image without a reload.
            if (characterImageID == _lastLoadedCharacterImageID)
            {
                return;
            }

            // The image is hidden while loading so the previous sprite is not shown for the new
            // character.
            _characterImage.gameObject.SetActive(false);
            _characterImageLoading = true;

            _characterImageLoadSerialDisposable.Disposable = MessageWindowCharacterImageLoader
                .LoadCharaImage(characterImageID)
                .Subscribe(sprite =>
            {
                _characterImage.sprite = sprite;
                _characterImage.gameObject.SetActive(true);
            }, ex =>
            {
                _characterImageLoading = false;
            }, () =>
            {
                _characterImageLoading = false;
            }).AddTo(this);

            // Recorded when the load starts, not when it finishes, so a rebind with the same ID
            // while the load is still running is skipped as well.
            _lastLoadedCharacterImageID = characterImageID;
        }

        private void ApplyHorizontalFlip(bool horizontalFlip)
        {
            Vector3 localScale = gameObject.transform.localScale;
            gameObject.transform.localScale = new Vector3(horizontalFlip ? -Mathf.Abs(localScale.x) : Mathf.Abs(localScale.x), localScale.y, localScale.z);
        }

        public bool IsCharacterImageLoadCompleted()
        {
            return !_characterImageLoading;
        }

        public bool IsCharacterDisplayChanging(IMessageWindowCharacterViewModel nextCharacterViewModel)
        {
            // Both null means no change and one null means a change; otherwise any difference in
            // image ID or flip counts as a change.
            if (_viewModel == null && nextCharacterViewModel == null)
            {
                return false;
            }

            if (_viewModel == null || nextCharacterViewModel == null)
            {
                return true;
            }

            return _viewModel.CharacterImageID != nextCharacterViewModel.CharacterImageID
                || _viewModel.HorizontalFlip != nextCharacterViewModel.HorizontalFlip;
        }
    }
}
