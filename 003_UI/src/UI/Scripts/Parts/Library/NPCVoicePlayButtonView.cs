/*
 * A button that plays an NPC voice and shows the voice's index number.
 */
using UI.Scripts.Interfaces.Library;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.Parts.Library
{
    public class NPCVoicePlayButtonView : MonoBehaviour
    {
        [SerializeField, Header("再生ボタン")]
        Button _voicePlayButton = default;

        [SerializeField, Header("ボイス番号テキスト")]
        Text _voiceNumberText = default;

        INPCVoicePlayButtonViewModel _viewModel = default;

        public void Start()
        {
            // The handler reads _viewModel at click time. Bind may therefore come before or after
            // Start, rebinding redirects clicks, and clicks before any Bind are ignored.
            _voicePlayButton.OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    if (_viewModel != null)
                    {
                        _viewModel.PlayVoice();
                    }
                }).AddTo(this);
        }

        public void Bind(INPCVoicePlayButtonViewModel viewModel)
        {
            _viewModel = viewModel;

            _voiceNumberText.text = _viewModel.Index.ToString();
        }
    }
}
