/*
 * A ButtonView with an exclamation-mark image that is shown or hidden from
 * IsExclamationMarkVisible. The notice sprite is loaded the first time the mark must show without
 * a sprite. The regular button binding then runs as usual.
 */
using System;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Parts;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.Parts
{
    public class ButtonWithExclamationView : ButtonView
    {
        [Header("ビックリマークのUnityのイメージコンポーネント")]
        [SerializeField]
        private Image _exclamation;

        public void Bind(IButtonWithExclamationViewModel viewModel)
        {
            // In this branch the image appears only after the sprite load completes. In the other
            // branch it is toggled at once.
            if (viewModel.IsExclamationMarkVisible && _exclamation.sprite == null)
            {
                CommonIconLoader.LoadNoticeIconImage()
                    .Subscribe(sprite =>
                    {
                        _exclamation.sprite = sprite;
                        _exclamation.enabled = true;
                        _exclamation.gameObject.SetActive(true);
                    }, Debug.LogError)
                    .AddTo(this);
            }
            else
            {
                _exclamation.enabled = viewModel.IsExclamationMarkVisible;
                _exclamation.gameObject.SetActive(viewModel.IsExclamationMarkVisible);
            }

            // Passes the same model to the base class as an IButtonViewModel for visibility,
            // interactability and click handling.
            base.Bind(viewModel);
        }
    }
}
