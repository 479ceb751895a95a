/*
 * Plays sound cues. Avatar animation cues pick a clip from per-type lists built from a
 * SoundEffectSetting, and hit-effect cues go to the SoundPlayer singleton with the effect name and
 * index.
 */
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Sound;
using UnityEngine;

namespace BattleStage.Scripts.Avatar
{
    public class SoundEffectPlayer
    {
        private readonly Dictionary<AvatarAnimationType, List<AudioClip>> _soundEffects;

        public SoundEffectPlayer(SoundEffectSetting setting)
        {
            if (setting == null)
            {
                return;
            }

            // Types with an empty sound list are left out, and two entries that share a type and
            // both have sounds make ToDictionary throw. A null setting leaves the map null, so
            // avatar animation cues play nothing.
            _soundEffects = setting.SoundEffects
                .Where(x => x.Sounds.Any())
                .ToDictionary(
                    soundEffects => soundEffects.AnimationType,
                    soundEffects => soundEffects.Sounds);
        }

        public void Play(SoundEffectEvent seEvent)
        {
            //アバターアニメだったら アニメーションの種類とインデックス
            if (seEvent.IsAvatarAnimeSE)
            {
                Play(seEvent.AnimationType, seEvent.PlayIndex);
            }
            //ヒットエフェクトだったら ヒットエフェクト名とインデックス 
            else
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayHitEffectSound(seEvent.HitEffectName, seEvent.PlayIndex);
            }
        }

        private void Play(AvatarAnimationType animationType, int index)
        {
            if (_soundEffects == null || !_soundEffects.ContainsKey(animationType))
            {
                return;
            }
            var sounds = _soundEffects[animationType];
            // An index past the end of the list plays nothing.
            if (index > sounds.Count - 1)
            {
                return;
            }
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlaySoundEffect(sounds[index]);
        }
    }
}
