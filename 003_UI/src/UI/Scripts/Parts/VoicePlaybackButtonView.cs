/*
 * Button view that shows a voice's name and plays that voice's resource through the SoundPlayer
 * singleton each time the button is clicked.
 */
using System;
using UI.Scripts.Common;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Sound;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class VoicePlaybackButtonView : MonoBehaviour
    {
        [SerializeField]
        private Text _voiceName;
        [SerializeField]
        private Button _voicePlaybackButton;
        
        IObservable<Unit> OnClickVoicePlaybackButton()
        {
            return _voicePlaybackButton.OnClickAsObservable();
        }
        
        public void Bind(IVoicePlaybackButtonViewModel viewModel)
        {
            _voiceName.text = viewModel.VoiceName;
            // The click handler captures the view model, so the resource played is read from it at
            // click time.
            OnClickVoicePlaybackButton().Subscribe(_ =>
            {
                SoundPlayer.Instance.PlayVoice(viewModel.Resource);
            });
        }
    }
}
