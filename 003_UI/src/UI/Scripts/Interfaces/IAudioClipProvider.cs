/*
 * GetAudioClip hands back one Unity AudioClip to the caller.
 */
using UnityEngine;

namespace UI.Scripts.Interfaces
{
    public interface IAudioClipProvider
    {
        AudioClip GetAudioClip();
    }
}
