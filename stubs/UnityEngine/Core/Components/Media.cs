// Stand-in for the Unity engine (UnityEngine): sound and particles. Nothing is heard or drawn; a player keeps
// its clip and settings and counts its play time frame by frame, so isPlaying ends when the clip would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // Players that advance with the frame loop.
    internal static class MediaClock
    {
        internal interface IPlayer
        {
            bool Alive { get; }

            void Advance(float deltaTime, float unscaledDeltaTime);
        }

        private static readonly List<IPlayer> _players = new List<IPlayer>();

        internal static void Register(IPlayer player)
        {
            _players.Add(player);
        }

        internal static void UpdateAll()
        {
            _players.RemoveAll(p => !p.Alive);
            foreach (var p in _players.ToArray())
            {
                p.Advance(Time.deltaTime, Time.unscaledDeltaTime);
            }
        }
    }

    public sealed class AudioSource : Behaviour, MediaClock.IPlayer
    {
        [SerializeField] private AudioClip _clip;
        [SerializeField] private float _volume = 1f;
        [SerializeField] private float _pitch = 1f;
        [SerializeField] private bool _loop;
        [SerializeField] private bool _mute;
        [SerializeField] private bool _playOnAwake = true;
        private bool _playing;
        private bool _paused;

        public AudioSource()
        {
            MediaClock.Register(this);
        }

        public AudioClip clip
        {
            get { return _clip; }
            set { _clip = value; }
        }

        public float volume
        {
            get { return _volume; }
            set { _volume = Mathf.Clamp01(value); }
        }

        public float pitch
        {
            get { return _pitch; }
            set { _pitch = value; }
        }

        public bool loop
        {
            get { return _loop; }
            set { _loop = value; }
        }

        public bool playOnAwake
        {
            get { return _playOnAwake; }
            set { _playOnAwake = value; }
        }

        public float time { get; set; }

        public int priority { get; set; }

        public bool isPlaying
        {
            get { return _playing && !_paused; }
        }

        public void Play()
        {
            _playing = true;
            _paused = false;
            time = 0f;
        }

        /// <summary>
        /// The delay argument is ignored and playback starts at once, while Unity waits that many
        /// samples, counted at 44.1 kHz, before starting.
        /// </summary>
        public void Play(ulong delay)
        {
            Play();
        }

        public void Stop()
        {
            _playing = false;
            _paused = false;
            time = 0f;
        }

        public void Pause()
        {
            _paused = true;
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
            // Audio runs on real time, as Unity's does.
            time += unscaledDeltaTime * _pitch;
            var length = _clip != null ? _clip.length : 0f;
            if (time >= length)
            {
                if (_loop && length > 0f)
                {
                    time %= length;
                }
                else
                {
                    Stop();
                }
            }
        }
    }

    public sealed class ParticleSystem : Component, MediaClock.IPlayer
    {
        public struct MainModule
        {
            internal ParticleSystem System;

            public float duration
            {
                get { return System._duration; }
                set { System._duration = value; }
            }

            public bool loop
            {
                get { return System._loop; }
                set { System._loop = value; }
            }

            public bool playOnAwake
            {
                get { return System._playOnAwake; }
                set { System._playOnAwake = value; }
            }
        }

        [SerializeField] private float _duration = 5f;
        [SerializeField] private bool _loop = true;
        [SerializeField] private float _speed = 1f;
        [SerializeField] private bool _playOnAwake = true;
        private bool _playing;
        private bool _paused;

        public ParticleSystem()
        {
            MediaClock.Register(this);
        }

        public MainModule main
        {
            get { return new MainModule { System = this }; }
        }

        public float time { get; set; }

        public bool isPlaying
        {
            get { return _playing && !_paused; }
        }

        public bool isStopped
        {
            get { return !_playing; }
        }

        public bool IsAlive()
        {
            // Here this is only whether Play was called and not yet ended by Stop or a finished
            // non-looping run, while Unity's IsAlive stays true as long as emitted particles are
            // still alive after stopping.
            return _playing;
        }

        public bool IsAlive(bool withChildren)
        {
            // withChildren is ignored here, while Unity also returns true when a child system is
            // alive.
            return _playing;
        }

        public void Play()
        {
            Play(true);
        }

        public void Play(bool withChildren)
        {
            _playing = true;
            _paused = false;
            time = 0f;
            if (withChildren)
            {
                foreach (var child in ChildSystems())
                {
                    child.Play(false);
                }
            }
        }

        public void Stop()
        {
            Stop(true);
        }

        public void Stop(bool withChildren)
        {
            _playing = false;
            _paused = false;
            if (withChildren)
            {
                foreach (var child in ChildSystems())
                {
                    child.Stop(false);
                }
            }
        }

        public void Pause()
        {
            _paused = true;
        }

        /// <summary>
        /// Empty here, while Unity removes every live particle from the system.
        /// </summary>
        public void Clear()
        {
        }

        public void Simulate(float t)
        {
            // Here t is only added to time and the play state is left as it was, while Unity by
            // default restarts the system, fast-forwards it by t seconds and leaves it paused.
            time += t;
        }

        private IEnumerable<ParticleSystem> ChildSystems()
        {
            foreach (var ps in gameObject.GetComponentsInChildren<ParticleSystem>(true))
            {
                if (ps != this)
                {
                    yield return ps;
                }
            }
        }

        bool MediaClock.IPlayer.Alive
        {
            get { return !IsDestroyed; }
        }

        void MediaClock.IPlayer.Advance(float deltaTime, float unscaledDeltaTime)
        {
            if (!isPlaying || gameObject == null || !gameObject.activeInHierarchy)
            {
                return;
            }
            time += deltaTime * _speed;
            if (!_loop && time >= _duration)
            {
                _playing = false;
            }
        }
    }
}
