/*
 * ScriptableObject holding voice entries, each pairing a voice type with clips; GetVoiceRandom
 * filters the entries by type and returns the clips of one chosen uniformly at random.
 */
using System;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

namespace BattleStage.Scripts.Avatar
{
    public class VoiceSetting : ScriptableObject
    {
        [Serializable]
        public class Voice
        {
            public VoiceType VoiceType;
            /// <summary>
            /// A new entry starts with one empty slot, which callers must treat as a missing clip.
            /// </summary>
            public AudioClip[] Sounds = new AudioClip[1];
        }

        public Voice[] Voices;

        /// <summary>
        /// 指定したタイプのボイスをランダムで取得する
        /// </summary>
        /// <param name="voiceType"></param>
        /// <returns></returns>
        public AudioClip[] GetVoiceRandom(VoiceType voiceType)
        {
            var voiceGroups = Voices.Where(voiceGroup => voiceGroup.VoiceType == voiceType).ToList();
            var randomNum = Random.Range(0, voiceGroups.Count);
            return voiceGroups[randomNum].Sounds;
        }
    }
}
