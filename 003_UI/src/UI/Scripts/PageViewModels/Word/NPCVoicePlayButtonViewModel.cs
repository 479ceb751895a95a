/*
 * Wraps a word's voice clip for a play button: the clip is kept only if the voice exists, and both
 * PlayVoice and HasVoice treat a missing clip as having no voice.
 */
using UI.Scripts.Interfaces.Library;
using UnityEngine;
using Domains = Program.Scripts.Domains;

namespace UI.Scripts.PageViewModels.Word
{
    public class NPCVoicePlayButtonViewModel : INPCVoicePlayButtonViewModel
    {
        private readonly AudioClip _audioClip;

        public NPCVoicePlayButtonViewModel(int index, Domains.Word.Voice voice)
        {
            Index = index;
            _audioClip = voice.Exists() ? voice.AudioClip : null;
        }

        public int Index { get; private set; }

        public void PlayVoice()
        {
            if (_audioClip == null) return;
            Sound.SoundPlayer.Instance.PlayVoice(_audioClip);
        }

        public bool HasVoice()
        {
            return _audioClip != null;
        }
    }
}
