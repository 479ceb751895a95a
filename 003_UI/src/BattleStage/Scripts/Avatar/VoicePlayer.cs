/*
 * Plays a unit's voice lines from a VoiceSetting asset. The constructor groups the asset's clip
 * arrays by voice type, and each Play call draws one array of the requested type at random and
 * checks that the requested slot holds a clip. Burst voices are then played at once through
 * SoundPlayer. Every other type is handed, with the unit's id, to BattleVoiceJudgment, which
 * decides whether it plays.
 */
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Sound;
using UI.Scripts.Sound;
using UnityEngine;

namespace BattleStage.Scripts.Avatar
{
    // The namespace BattleStage.Scripts.Debug hides UnityEngine.Debug here.
    using Debug = UnityEngine.Debug;
    public class VoicePlayer
    {
        public struct VoiceEvent
        {
            public VoiceEvent(VoiceType voiceType, int index)
            {
                VoiceType = voiceType;
                Index = index;
            }

            public VoiceType VoiceType { get; private set; }

            public int Index { get; private set; }
        }

        readonly Dictionary<VoiceType, List<AudioClip[]>> _voices;

        private readonly UnitID _unitId;

        public VoicePlayer(VoiceSetting voicesetting, UnitID unitId)
        {
            _unitId = unitId;
            // Several entries of one type become one list of arrays, so two entries of the same
            // type give a list of two arrays for Play to draw from.
            _voices = voicesetting.Voices
                                  .ToLookup(voice => voice.VoiceType,
                                            voice => voice.Sounds)
                                  .ToDictionary(voiceGroup => voiceGroup.Key, 
                                                voiceGroup => voiceGroup.ToList());
        }

        /// <summary>
        /// ボイスを再生する
        /// </summary>
        /// <param name="voiceType">再生するキャラクターのボイス</param>
        /// <param name="index">再生する音の番号</param>
        void Play(VoiceType voiceType, int index)
        {
            // 対象のVoiceTypeの中身からランダムでSEを決める
            List<AudioClip[]> voices;
            if (!_voices.TryGetValue(voiceType, out voices))
            {
                return;
            }
            // Random.Range with int bounds excludes the upper bound, so any group is eligible. A
            // type with no entries is skipped by the lookup above.
            var clips = voices[Random.Range(0, voices.Count)];
            
            // Index is zero-based while the log shows it one-based, so index 2 on a two-clip array
            // is reported as the third file.
            if (index >= clips.Length)
            {
                Debug.Log("<color=red>" + voiceType + "の" + (index + 1) + "番目ファイルがありません</color>");
                return;
            }
            
            // A slot can exist but be empty, as in the single null slot every new VoiceSetting
            // entry starts with.
            if (clips[index] == null)
            {
                Debug.Log("<color=red>" + voiceType + "の" + (index + 1) + "番目ファイルがありません</color>");
                return;
            }

            // 再生するボイスがここで再生して問題ないもの(バーストレディなど)か判定
            var withoutJudgment = voiceType == VoiceType.BurstReady ||
                                  voiceType == VoiceType.BurstInvoke;
            
            // Only the two burst types use the drawn clip directly. For other types the clip and
            // index only gate the request, because the judgment receives just the type and the
            // unit id.
            if (withoutJudgment)
            {
                // バーストレディなどはここで再生する
                SoundPlayer.Instance.PlayBattleNoticeVoice(clips[index]);
            }
            else
            {
                // クリティカルなど、再生されるか判定され、問題なければ設定したAudioSourceで再生される。
                BattleVoiceJudgment.Instance.RequestVoicePlay(voiceType, _unitId);
            }
        }

        /// <summary>
        /// VoiceTypeのボイスを再生する
        /// </summary>
        /// <param name="voiceType">再生するキャラクターのボイス</param>
        public void Play(VoiceType voiceType)
        {
            // Always asks for the first clip of the drawn group.
            Play(voiceType, 0);
        }

        /// <summary>
        /// VoiceEventを再生する
        /// </summary>
        /// <param name="voiceEvent"></param>
        public void Play(VoiceEvent voiceEvent)
        {
            Play(voiceEvent.VoiceType, voiceEvent.Index);
        }
    }
}
