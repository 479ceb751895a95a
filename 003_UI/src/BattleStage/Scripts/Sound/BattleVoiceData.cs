/*
 * Tracks one unit's current set of voice clips and which clip in it plays next. Request either
 * steps to the next clip of a repeated type or fetches a new random set starting at index 0.
 * PlayVoice then plays the clip at that index.
 */
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Controller;
using UI.Scripts.Sound;
using UnityEngine;

namespace BattleStage.Scripts.Sound
{
    public class BattleVoiceData
    {
        private readonly BattleUnit _unit;
        private readonly VoiceSetting _voiceSetting;

        private int _lastVoiceIndex;
        private VoiceType _lastVoiceType = VoiceType.None;
        private AudioClip[] _sounds;

        public BattleVoiceData(BattleUnit unit, VoiceSetting voiceSetting)
        {
            _unit = unit;
            _voiceSetting = voiceSetting;
        }

        public void Request(VoiceType voicetype)
        {
            // Example: with a three-clip set and the same type requested four times, the indices
            // go 0, 1, 2; on the fourth request 3 <= 3, so a new set is fetched and the index
            // resets to 0.
            if (voicetype != _lastVoiceType || _sounds == null || _sounds.Length <= _lastVoiceIndex + 1)
            {
                _lastVoiceIndex = 0;
                _sounds = _voiceSetting.GetVoiceRandom(voicetype);
            }
            else
            {
                _lastVoiceIndex++;
            }

            _lastVoiceType = voicetype;
        }

        public void PlayVoice(VoiceType voicetype)
        {
            // Burst voices skip the stored set and index entirely and play the first clip of a
            // freshly picked set as a notice voice.
            var isMaster = voicetype == VoiceType.BurstReady || voicetype == VoiceType.BurstInvoke;

            if (isMaster)
            {
                var burstSounds = _voiceSetting.GetVoiceRandom(voicetype);
                if (burstSounds != null && burstSounds.Length > 0)
                    SoundPlayer.Instance.PlayBattleNoticeVoice(burstSounds[0]);
                return;
            }

            // This guard covers a unit that was never requested or whose set came back null or
            // empty.
            if (_sounds == null || _sounds.Length == 0 || _lastVoiceIndex >= _sounds.Length) return;

            AudioClip sound = _sounds[_lastVoiceIndex];
            SoundPlayer.Instance.PlayBattleVoice(sound, _unit.IsEnemy, _unit.UnitID.Value.ToString());
        }
    }
}
