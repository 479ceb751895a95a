// Stand-in for the Unity engine: the small modules the scripts name. UnityEngine.Playables (PlayableDirector
// counts its time like a player), UnityEngine.Rendering (SortingGroup holds its values) and UnityEngine.Device
// (the simulator-aware Screen/SystemInfo/Application, which on a device are the plain ones).
using System;

namespace UnityEngine.Playables
{
    /// <summary>
    /// Declares playback enums, a director whose time is moved forward by MediaClock through its
    /// IPlayer members, a sorting group that only stores its values, and Device classes that
    /// forward to the plain UnityEngine ones.
    /// </summary>
    public enum PlayState
    {
        Paused,
        Playing
    }

    public enum DirectorWrapMode
    {
        Hold,
        Loop,
        None
    }

    public abstract class PlayableAsset : ScriptableObject
    {
        public virtual double duration
        {
            get { return 0.0; }
        }
    }

    public class PlayableDirector : Behaviour, MediaClock.IPlayer
    {
        [SerializeField] private PlayableAsset _playableAsset;

        public PlayableDirector()
        {
            MediaClock.Register(this);
        }

        public event Action<PlayableDirector> played;

        public event Action<PlayableDirector> paused;

        public event Action<PlayableDirector> stopped;

        public PlayableAsset playableAsset
        {
            get { return _playableAsset; }
            set { _playableAsset = value; }
        }

        public DirectorWrapMode extrapolationMode { get; set; }

        public double time { get; set; }

        public double duration
        {
            get { return _playableAsset != null ? _playableAsset.duration : 0.0; }
        }

        public PlayState state { get; private set; }

        public void Play()
        {
            state = PlayState.Playing;
            Raise(played);
        }

        public void Play(PlayableAsset asset)
        {
            _playableAsset = asset;
            time = 0.0;
            Play();
        }

        public void Pause()
        {
            state = PlayState.Paused;
            Raise(paused);
        }

        public void Resume()
        {
            Play();
        }

        public void Stop()
        {
            state = PlayState.Paused;
            time = 0.0;
            Raise(stopped);
        }

        /// <summary>
        /// The body is empty here, while Unity's Evaluate evaluates the timeline at the current
        /// time; nothing is sampled, and time changes only through the clock or its setter.
        /// </summary>
        public void Evaluate()
        {
        }

        private void Raise(Action<PlayableDirector> handler)
        {
            if (handler != null)
            {
                handler(this);
            }
        }

        bool MediaClock.IPlayer.Alive
        {
            get { return !IsDestroyed; }
        }

        void MediaClock.IPlayer.Advance(float deltaTime, float unscaledDeltaTime)
        {
            if (state != PlayState.Playing || gameObject == null || !isActiveAndEnabled)
            {
                return;
            }
            time += deltaTime;
            if (time < duration)
            {
                return;
            }
            if (extrapolationMode == DirectorWrapMode.Loop && duration > 0.0)
            {
                time %= duration;
            }
            else if (extrapolationMode == DirectorWrapMode.Hold)
            {
                time = duration;
            }
            else
            {
                Stop();
            }
        }
    }
}

namespace UnityEngine.Rendering
{
    public sealed class SortingGroup : Behaviour
    {
        public string sortingLayerName { get; set; }

        public int sortingLayerID { get; set; }

        public int sortingOrder { get; set; }
    }
}

namespace UnityEngine.Device
{
    public static class Screen
    {
        public static int width
        {
            get { return UnityEngine.Screen.width; }
        }

        public static int height
        {
            get { return UnityEngine.Screen.height; }
        }

        public static Rect safeArea
        {
            get { return UnityEngine.Screen.safeArea; }
        }
    }

    public static class SystemInfo
    {
        public static string operatingSystem
        {
            get { return UnityEngine.SystemInfo.operatingSystem; }
        }

        public static string deviceModel
        {
            get { return UnityEngine.SystemInfo.deviceModel; }
        }
    }

    public static class Application
    {
        public static RuntimePlatform platform
        {
            get { return UnityEngine.Application.platform; }
        }
    }
}
