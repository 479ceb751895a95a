// Stand-in for the Unity engine (UnityEngine.Video): VideoPlayer and VideoClip. Nothing is shown; the player
// keeps its clip or URL and settings and counts play time, ending at the clip's length (a URL's length is
// unknown here, so it ends at once unless it loops) and raising loopPointReached as Unity does.
using System;

namespace UnityEngine.Video
{
    /// <summary>
    /// The player is moved forward by MediaClock through its IPlayer members, and while it is
    /// playing and not paused it counts time scaled by playbackSpeed.
    /// </summary>
    public enum VideoSource
    {
        VideoClip,
        Url
    }

    public sealed class VideoClip : Object
    {
        [SerializeField] private double _length;

        public double length
        {
            get { return _length; }
        }

        /// <summary>
        /// This frame rate can be set here and starts at 30, while Unity's is read-only and comes
        /// from the asset; frameCount truncates length times this value, so a 2.5 s clip at 30
        /// gives 75.
        /// </summary>
        public double frameRate { get; set; } = 30.0;

        public ulong frameCount
        {
            get { return (ulong)(_length * frameRate); }
        }

        // Stand-in only: a clip of a given length (what an asset would hold).
        public static VideoClip Create(string name, double length)
        {
            return new VideoClip { name = name, _length = length };
        }
    }

    public sealed class VideoPlayer : Behaviour, MediaClock.IPlayer
    {
        public delegate void EventHandler(VideoPlayer source);

        [SerializeField] private VideoClip _clip;
        [SerializeField] private string _url;
        [SerializeField] private bool _isLooping;
        [SerializeField] private bool _playOnAwake = true;
        [SerializeField] private float _targetCameraAlpha = 1f;
        private bool _playing;
        private bool _paused;
        private bool _prepared;

        public VideoPlayer()
        {
            MediaClock.Register(this);
        }

        public event EventHandler prepareCompleted;

        public event EventHandler started;

        public event EventHandler loopPointReached;

        public VideoSource source { get; set; }

        public VideoClip clip
        {
            get { return _clip; }
            set
            {
                _clip = value;
                source = VideoSource.VideoClip;
                _prepared = false;
            }
        }

        public string url
        {
            get { return _url; }
            set
            {
                _url = value;
                source = VideoSource.Url;
                _prepared = false;
            }
        }

        public bool isLooping
        {
            get { return _isLooping; }
            set { _isLooping = value; }
        }

        public bool playOnAwake
        {
            get { return _playOnAwake; }
            set { _playOnAwake = value; }
        }

        public float targetCameraAlpha
        {
            get { return _targetCameraAlpha; }
            set { _targetCameraAlpha = Mathf.Clamp01(value); }
        }

        public Camera targetCamera { get; set; }

        public RenderTexture targetTexture { get; set; }

        public float playbackSpeed { get; set; } = 1f;

        public double time { get; set; }

        public long frame
        {
            get { return (long)(time * frameRate); }
        }

        public float frameRate
        {
            get { return _clip != null ? (float)_clip.frameRate : 30f; }
        }

        public double length
        {
            get { return source == VideoSource.VideoClip && _clip != null ? _clip.length : 0.0; }
        }

        public bool isPlaying
        {
            get { return _playing && !_paused; }
        }

        public void Prepare()
        {
            if (_prepared)
            {
                return;
            }
            _prepared = true;
            // Preparation finishes at once and the handler is read now, so a subscriber added
            // after Prepare but before the posted call runs is not called.
            var handler = prepareCompleted;
            if (handler != null)
            {
                EngineLoop.Post(() => handler(this));
            }
        }

        public void Play()
        {
            if (source == VideoSource.Url ? string.IsNullOrEmpty(_url) : _clip == null)
            {
                Debug.LogWarning("VideoPlayer: no clip or URL to play");
                return;
            }
            Prepare();
            _playing = true;
            _paused = false;
            var handler = started;
            if (handler != null)
            {
                handler(this);
            }
        }

        public void Pause()
        {
            _paused = true;
        }

        public void Stop()
        {
            _playing = false;
            _paused = false;
            _prepared = false;
            time = 0.0;
        }

        bool MediaClock.IPlayer.Alive
        {
            get { return !IsDestroyed; }
        }

        void MediaClock.IPlayer.Advance(float deltaTime, float unscaledDeltaTime)
        {
            if (!isPlaying || gameObject == null || !isActiveAndEnabled)
            {
                return;
            }
            time += deltaTime * playbackSpeed;
            if (time < length)
            {
                return;
            }
            var handler = loopPointReached;
            if (_isLooping)
            {
                time = length > 0.0 ? time % length : 0.0;
            }
            else
            {
                _playing = false;
            }
            if (handler != null)
            {
                handler(this);
            }
        }
    }
}
