/*
 * Declares a voice playback button: a name, an unsigned ID, a Unity AudioClip, and a load-complete
 * observable typed to this interface.
 */
using UnityEngine;
using UniRx;

namespace UI.Scripts.Interfaces.Common
{
    public interface IVoicePlaybackButtonViewModel
    {
        // 音声名
        string VoiceName { get; }
        // 音声ID
        uint VoiceID { get; }
        // 音声クリップ
        AudioClip Resource { get; }
        
        // 音声データをロードしたら
        IObservable<IVoicePlaybackButtonViewModel> LoadedAudioClipObservable { get; }
       
    }
}
