/*
 * Binds a Unity Button to a view model. A hidden model deactivates the object, and IsEnabled sets
 * interactability. For an enabled model, each click plays the configured sound and then subscribes
 * to the model's ClickStream. Every Bind first disposes the previous click subscription, so only
 * the latest model receives clicks.
 */
using System;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.Sound;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.Parts
{
    public class ButtonView : MonoBehaviour
    {
        [Header("Unityのボタンクラス")]
        [SerializeField]
        protected Button _button;

        [Header("クリック時に再生されるSE")]
        [SerializeField]
        private Settings.Sound.CommonSoundType _soundType;

        private IDisposable _onClickDisposable;

        public void Bind(IButtonViewModel viewModel)
        {
            if (_onClickDisposable != null)
            {
                _onClickDisposable.Dispose();
            }
            
            // When hidden or disabled, no new subscription is made. The old one was already
            // disposed, so stale clicks cannot reach the previous model.
            if (!viewModel.IsVisible)
            {
                this.gameObject.SetActive(false);
                return;
            }
            this.gameObject.SetActive(true);
            _button.interactable = viewModel.IsEnabled;
            
            if (!viewModel.IsEnabled)
            {
                return;
            }

            // SelectMany subscribes to ClickStream once per click. If it errors, the error is
            // logged and OnErrorRetry resubscribes the whole chain, so the button keeps working.
            _onClickDisposable = _button.OnClickAsObservable()
                .Do(_ => { SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(_soundType); })
                .SelectMany(_ => viewModel.ClickStream)
                .OnErrorRetry((Exception e) => Debug.LogError(e))
                .Subscribe(_ => { }, Debug.LogError);
        }

        private void OnDestroy()
        {
            if (_onClickDisposable != null)
            {
                _onClickDisposable.Dispose();
            }
        }
    }
}
