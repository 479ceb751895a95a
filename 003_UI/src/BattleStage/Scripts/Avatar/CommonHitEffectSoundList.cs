/*
 * ScriptableObject asset that maps hit-effect names to lists of audio clips, read by name and
 * index. A failed lookup shows a modal error only once for each name-and-index key, and
 * AddAudioClip creates missing entries and pads lists so that any index can be written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.AnimationBuilder;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Utils;
using UnityEngine;

namespace BattleStage.Scripts.Avatar
{
    public class CommonHitEffectSoundList : ScriptableObject
    {
        [Serializable]
        public class HitEffectSound
        {
            public string HitEffectName; //保存対象としてのエフェクト名
            public List<AudioClip> Sounds;
        }

        public List<HitEffectSound> HitEffectSoundList = new List<HitEffectSound>();

        private Dictionary<string, bool> _failedNames = new Dictionary<string, bool>(); //失敗をした名前を報告する

        void LogFirstError(string name, int index)
        {
            // The key joins name and index as text, so "hit" with index 2 gives "hit2".
            var key = name + index;
            if (_failedNames.ContainsKey(key))
            {
                return;
            }
            _failedNames[key] = true;
            //モーダル表示する
            var message = string.Format("{0} の {1}番目ファイルがありません. CommonHitEffectSoundList を確認してください", name, index);
            ResourceError.Show(null, message);
        }

        public AudioClip GetAudioClip(string hitEffectName, int index)
        {
            var data = HitEffectSoundList.FirstOrDefault(x => x.HitEffectName == hitEffectName);
            // Fails when no entry has the name or the index is past the end, for example index 3
            // on a list of 3 clips; the result is then null.
            if (data == null || index > data.Sounds.Count - 1)
            {
                LogFirstError(hitEffectName, index);
                return null;
            }
            return data.Sounds[index];
        }

        public void AddAudioClip(string hitEffectName, int index, AudioClip audioclip)
        {
            var data = HitEffectSoundList.FirstOrDefault(x => x.HitEffectName == hitEffectName);
            if (data == null)
            {
                data = new HitEffectSound();
                data.HitEffectName = hitEffectName;
                data.Sounds = new List<AudioClip>();
                HitEffectSoundList.Add(data);
            }
            // Pads with nulls up to the index: with 1 clip and index 3 it adds slots 1 to 3, then
            // writes slot 3, so the padded slots read back as null.
            for (var i = data.Sounds.Count; i <= index; i++)
            {
                data.Sounds.Add(null); //nullで穴埋めをしてindexをinstertの前に作っておく
            }
            data.Sounds[index] = audioclip;
        }
    }
}
