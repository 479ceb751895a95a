// Stand-in for the Utage adventure engine (namespace Utage): the sound groups (Bgm, Se, Voice...) and
// their players, one AudioSource a label. Sources are the engine stand-in's AudioSource components
// on children of the sound manager; nothing is heard.
using System.Collections.Generic;
using UnityEngine;

namespace Utage
{
    public class SoundManagerSystem
    {
        private readonly SoundManager _manager;
        private readonly Dictionary<string, SoundGroup> _groups = new Dictionary<string, SoundGroup>();

        internal SoundManagerSystem(SoundManager manager)
        {
            _manager = manager;
        }

        public SoundGroup GetGroup(string groupName)
        {
            SoundGroup group;
            if (!_groups.TryGetValue(groupName, out group))
            {
                var go = new GameObject(groupName);
                go.transform.SetParent(_manager.transform, false);
                group = new SoundGroup(_manager, groupName, go);
                _groups.Add(groupName, group);
            }
            return group;
        }

        /// <summary>
        /// fadeInTime and fadeOutTime are ignored in this stub: the clip starts at once at full
        /// volume, and any label it displaces stops at once. Utage instead fades them in and out
        /// over those times.
        /// </summary>
        public void Play(string groupName, string label, SoundData data, float fadeInTime, float fadeOutTime)
        {
            GetGroup(groupName).Play(label, data);
        }

        /// <summary>
        /// fadeTime is ignored in this stub, so the label's sources stop at once, unlike Utage,
        /// which fades them out over that time.
        /// </summary>
        public void Stop(string groupName, string label, float fadeTime)
        {
            SoundGroup group;
            if (_groups.TryGetValue(groupName, out group))
            {
                group.Stop(label);
            }
        }

        /// <summary>
        /// fadeTime is ignored here as well: every label in the group stops at once, where Utage
        /// fades them out.
        /// </summary>
        public void StopGroup(string groupName, float fadeTime)
        {
            SoundGroup group;
            if (_groups.TryGetValue(groupName, out group))
            {
                group.StopAll();
            }
        }

        public bool IsPlaying(string groupName)
        {
            SoundGroup group;
            return _groups.TryGetValue(groupName, out group) && group.IsPlaying();
        }

        public AudioSource GetAudioSource(string groupName, string label)
        {
            SoundGroup group;
            return _groups.TryGetValue(groupName, out group) ? group.GetAudioSource(label) : null;
        }

        internal void ApplyVolumes()
        {
            foreach (var group in _groups.Values)
            {
                group.ApplyVolume();
            }
        }
    }

    public class SoundGroup
    {
        private readonly SoundManager _manager;
        private readonly GameObject _root;
        private readonly Dictionary<string, List<AudioSource>> _players = new Dictionary<string, List<AudioSource>>();
        private readonly Dictionary<AudioSource, float> _dataVolumes = new Dictionary<AudioSource, float>();

        internal SoundGroup(SoundManager manager, string name, GameObject root)
        {
            _manager = manager;
            Name = name;
            _root = root;
        }

        public string Name { get; private set; }

        // Whether several labels may play at once; otherwise a new label stops the others.
        public bool MultiPlay { get; set; }

        internal void Play(string label, SoundData data)
        {
            if (data == null || data.Clip == null)
            {
                return;
            }
            label = label ?? string.Empty;
            if (!MultiPlay)
            {
                foreach (var pair in _players)
                {
                    if (pair.Key != label)
                    {
                        StopSources(pair.Value);
                    }
                }
            }
            List<AudioSource> sources;
            if (!_players.TryGetValue(label, out sources))
            {
                sources = new List<AudioSource>();
                _players.Add(label, sources);
            }
            AudioSource source = null;
            switch (data.PlayMode)
            {
                case SoundPlayMode.NotPlaySame:
                    foreach (var s in sources)
                    {
                        if (s.isPlaying && s.clip == data.Clip)
                        {
                            return;
                        }
                    }
                    StopSources(sources);
                    source = FirstOrNew(sources);
                    break;
                case SoundPlayMode.Replay:
                    StopSources(sources);
                    source = FirstOrNew(sources);
                    break;
                default:
                    source = sources.Find(s => !s.isPlaying) ?? NewSource(sources);
                    break;
            }
            source.clip = data.Clip;
            source.loop = data.IsLoop;
            _dataVolumes[source] = data.Volume;
            source.volume = data.Volume * _manager.GetGroupVolume(Name);
            source.Play();
        }

        internal void Stop(string label)
        {
            List<AudioSource> sources;
            if (label != null && _players.TryGetValue(label, out sources))
            {
                StopSources(sources);
            }
        }

        internal void StopAll()
        {
            foreach (var sources in _players.Values)
            {
                StopSources(sources);
            }
        }

        internal bool IsPlaying()
        {
            foreach (var sources in _players.Values)
            {
                if (sources.Exists(s => s.isPlaying))
                {
                    return true;
                }
            }
            return false;
        }

        // The clips playing in this group now.
        public List<AudioClip> GetPlayingData()
        {
            var clips = new List<AudioClip>();
            foreach (var sources in _players.Values)
            {
                foreach (var s in sources)
                {
                    if (s.isPlaying && s.clip != null)
                    {
                        clips.Add(s.clip);
                    }
                }
            }
            return clips;
        }

        internal AudioSource GetAudioSource(string label)
        {
            List<AudioSource> sources;
            return label != null && _players.TryGetValue(label, out sources) && sources.Count > 0 ? sources[0] : null;
        }

        internal void ApplyVolume()
        {
            float groupVolume = _manager.GetGroupVolume(Name);
            foreach (var pair in _dataVolumes)
            {
                pair.Key.volume = pair.Value * groupVolume;
            }
        }

        private AudioSource FirstOrNew(List<AudioSource> sources)
        {
            return sources.Count > 0 ? sources[0] : NewSource(sources);
        }

        private AudioSource NewSource(List<AudioSource> sources)
        {
            var source = _root.AddComponent<AudioSource>();
            source.playOnAwake = false;
            sources.Add(source);
            return source;
        }

        private static void StopSources(List<AudioSource> sources)
        {
            foreach (var s in sources)
            {
                s.Stop();
            }
        }
    }
}
