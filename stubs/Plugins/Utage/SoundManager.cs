// Stand-in for the Utage adventure engine (namespace Utage): the sound manager the game plays its
// BGM, sound effects and voices through, with the volumes the settings screen sets (master and one a
// group, the game's jingle and battle voice groups included).
using UnityEngine;

namespace Utage
{
    /// <summary>
    /// Every play and stop goes through SoundManagerSystem, built on the first use of System, and
    /// each volume setter reapplies the volumes through it. GetGroupVolume gives a group's level as
    /// master times the group's own: master 0.5 with BGM 0.8 gives 0.4, and an unknown group gets
    /// the master volume alone. The instance is set by the first Awake or found by a scene search,
    /// and it is null when no manager exists, unlike AssetFileManager's, which creates one.
    /// </summary>
    public class SoundManager : MonoBehaviour
    {
        public const string GroupBgm = "Bgm";
        public const string GroupSe = "Se";
        public const string GroupVoice = "Voice";
        public const string GroupJingle = "Jingle";
        public const string GroupBattleVoicePlayer = "BattleVoicePlayer";
        public const string GroupBattleVoiceEnemy = "BattleVoiceEnemy";

        private static SoundManager _instance;

        [SerializeField]
        private float _defaultFadeTime = 0.2f;
        [SerializeField]
        private float _defaultVoiceFadeTime = 0.05f;
        [SerializeField]
        private float _defaultVolume = 1f;

        private float _masterVolume = 1f;
        private float _bgmVolume = 1f;
        private float _seVolume = 1f;
        private float _voiceVolume = 1f;
        private float _jingleVolume = 1f;
        private float _battleVoicePlayerVolume = 1f;
        private float _battleVoiceEnemyVolume = 1f;
        private SoundManagerSystem _system;

        public static SoundManager GetInstance()
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<SoundManager>();
            }
            return _instance;
        }

        public SoundManagerSystem System
        {
            get
            {
                if (_system == null)
                {
                    _system = new SoundManagerSystem(this);
                    // BGM and voices each keep to one label at a time; effects overlap.
                    _system.GetGroup(GroupSe).MultiPlay = true;
                }
                return _system;
            }
        }

        public float DefaultFadeTime
        {
            get { return _defaultFadeTime; }
            set { _defaultFadeTime = value; }
        }

        public float DefaultVoiceFadeTime
        {
            get { return _defaultVoiceFadeTime; }
            set { _defaultVoiceFadeTime = value; }
        }

        public float DefaultVolume
        {
            get { return _defaultVolume; }
            set { _defaultVolume = value; }
        }

        public float MasterVolume
        {
            get { return _masterVolume; }
            set { _masterVolume = value; System.ApplyVolumes(); }
        }

        public float BgmVolume
        {
            get { return _bgmVolume; }
            set { _bgmVolume = value; System.ApplyVolumes(); }
        }

        public float SeVolume
        {
            get { return _seVolume; }
            set { _seVolume = value; System.ApplyVolumes(); }
        }

        public float VoiceVolume
        {
            get { return _voiceVolume; }
            set { _voiceVolume = value; System.ApplyVolumes(); }
        }

        public float JingleVolume
        {
            get { return _jingleVolume; }
            set { _jingleVolume = value; System.ApplyVolumes(); }
        }

        public float BattleVoicePlayerVolume
        {
            get { return _battleVoicePlayerVolume; }
            set { _battleVoicePlayerVolume = value; System.ApplyVolumes(); }
        }

        public float BattleVoiceEnemyVolume
        {
            get { return _battleVoiceEnemyVolume; }
            set { _battleVoiceEnemyVolume = value; System.ApplyVolumes(); }
        }

        public void PlayBgm(AudioClip clip, bool isLoop)
        {
            if (clip == null)
            {
                return;
            }
            System.Play(GroupBgm, GroupBgm, new SoundData(clip, SoundPlayMode.NotPlaySame, DefaultVolume, isLoop), 0f, DefaultFadeTime);
        }

        public void StopBgm()
        {
            System.StopGroup(GroupBgm, DefaultFadeTime);
        }

        public bool IsPlayingBgm()
        {
            return System.IsPlaying(GroupBgm);
        }

        public void PlaySe(AudioClip clip, string label, SoundPlayMode playMode, bool isLoop = false)
        {
            if (clip == null)
            {
                return;
            }
            System.Play(GroupSe, label, new SoundData(clip, playMode, DefaultVolume, isLoop), 0f, DefaultFadeTime);
        }

        public void StopSeAll(float fadeTime)
        {
            System.StopGroup(GroupSe, fadeTime);
        }

        public void PlayVoice(string label, AudioClip clip, bool isLoop)
        {
            if (clip == null)
            {
                return;
            }
            System.Play(GroupVoice, label, new SoundData(clip, SoundPlayMode.Replay, DefaultVolume, isLoop), 0f, DefaultVoiceFadeTime);
        }

        public void StopVoice(string label)
        {
            System.Stop(GroupVoice, label, DefaultVoiceFadeTime);
        }

        public void StopVoice()
        {
            System.StopGroup(GroupVoice, DefaultVoiceFadeTime);
        }

        public bool IsPlayingJingle()
        {
            return System.IsPlaying(GroupJingle);
        }

        internal float GetGroupVolume(string groupName)
        {
            switch (groupName)
            {
                case GroupBgm: return _masterVolume * _bgmVolume;
                case GroupSe: return _masterVolume * _seVolume;
                case GroupVoice: return _masterVolume * _voiceVolume;
                case GroupJingle: return _masterVolume * _jingleVolume;
                case GroupBattleVoicePlayer: return _masterVolume * _battleVoicePlayerVolume;
                case GroupBattleVoiceEnemy: return _masterVolume * _battleVoiceEnemyVolume;
                default: return _masterVolume;
            }
        }

        private void Awake()
        {
            if (_instance == null)
            {
                _instance = this;
            }
        }
    }
}
