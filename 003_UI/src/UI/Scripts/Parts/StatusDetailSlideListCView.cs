/*
 * Creates voice playback buttons as each character voice finishes loading, and keeps them ordered
 * by VoiceID whatever order the loads finish in. Bind starts a fresh VoiceID-to-transform map and
 * subscribes to every voice's load stream. Each emission that carries a resource adds a button and
 * renumbers the sibling indices of all buttons.
 */
namespace UI.Scripts.Parts
{
    using System.Collections.Generic;
    using System.Linq;
    using UI.Scripts.Interfaces.Character;
    using UI.Scripts.Interfaces.Common;
    using UnityEngine;
    using UniRx;

    public class StatusDetailSlideListCView : MonoBehaviour
    {
        [SerializeField]
        Transform _nodeParent = default;

        Dictionary<uint, Transform> _characterVoiceMap;

        [SerializeField]
        VoicePlaybackButtonView _voicePlaybackPrefab = default;

        public void Bind(IStatusDetailSlideListCViewModel viewModel)
        {
            _characterVoiceMap = new Dictionary<uint, Transform>();

            foreach (var characterVoice in viewModel.CharacterVoiceList)
            {
                characterVoice.LoadedAudioClipObservable
                    .Subscribe(CreateVoicePlaybackPrefab)
                    .AddTo(this);
            }
        }

        void CreateVoicePlaybackPrefab(IVoicePlaybackButtonViewModel viewModel)
        {
            if (viewModel.Resource == null)
            {
                return;
            }
            var playbackPrefab = Instantiate(_voicePlaybackPrefab, _nodeParent, false);
            playbackPrefab.Bind(viewModel);
            // Dictionary.Add throws ArgumentException if this VoiceID is already present, and by
            // then the button has already been instantiated.
            _characterVoiceMap.Add(viewModel.VoiceID, playbackPrefab.transform);
            // Example: voices 30, 10 and 20 finish loading in that order; after the third, sorting
            // gives 10, 20, 30, which receive sibling indices 0, 1 and 2.
            foreach (var characterVoicePair in _characterVoiceMap.OrderBy(x => x.Key).Select((x, i) => (x, i)))
            {
                characterVoicePair.x.Value.SetSiblingIndex(characterVoicePair.i);
            }
        }
    }
}
