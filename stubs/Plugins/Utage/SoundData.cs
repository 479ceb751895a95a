// Stand-in for the Utage adventure engine (namespace Utage): a sound to play and how a new play
// treats one already playing under the same label.
using UnityEngine;

namespace Utage
{
    public enum SoundPlayMode
    {
        // Plays alongside what is playing.
        Add,
        // Keeps a play of the same clip going instead of starting it again.
        NotPlaySame,
        // Stops what is playing under the label and plays from the start.
        Replay,
    }

    public class SoundData
    {
        public SoundData(AudioClip clip, SoundPlayMode playMode, float volume, bool isLoop)
        {
            Clip = clip;
            PlayMode = playMode;
            Volume = volume;
            IsLoop = isLoop;
        }

        public AudioClip Clip { get; private set; }
        public SoundPlayMode PlayMode { get; private set; }
        public float Volume { get; private set; }
        public bool IsLoop { get; private set; }

        public string Name
        {
            get { return Clip != null ? Clip.name : string.Empty; }
        }
    }
}
