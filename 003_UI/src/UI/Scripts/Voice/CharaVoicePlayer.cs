/*
 * Plays character voices by trigger type, stops voice playback unless a protected trigger is
 * playing, and starts the gacha voice download. Each trigger type's integer value is the first
 * voice id of a block, and _triggerTypeVoiceNum gives the size of that block. GetVoiceID picks a
 * random id inside the block, and IndexToVoiceType maps an id back to its type. Loading goes
 * through CharacterVoiceLoader, while playing and stopping go through the SoundPlayer singleton.
 */
using System;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Sound;
using UniRx;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Networking;

namespace UI.Scripts.Voice
{
    public class CharaVoicePlayer
    {
        /// <summary>
        /// Triggers whose voices VoiceStopCheck leaves playing.
        /// </summary>
        static private List<CharaVoiceType> _dontStopVoiceType = new List<CharaVoiceType>()
        {
            CharaVoiceType.QuestBattleStart,
            CharaVoiceType.PageTrantision
        };
        /// <summary>
        /// Number of variants per trigger. A trigger missing here makes GetVoiceID throw
        /// KeyNotFoundException and maps to None in IndexToVoiceType.
        /// </summary>
        static private Dictionary<CharaVoiceType, int> _triggerTypeVoiceNum
            = new Dictionary<CharaVoiceType, int>
            {
                { CharaVoiceType.QuestBattleStart, 2 },
                { CharaVoiceType.MyPageUnitClick, 5 },
                { CharaVoiceType.MyPageEventVoice, 8 },
                { CharaVoiceType.MyPageLeave, 2 },
                { CharaVoiceType.UnitDetail, 2 },
                { CharaVoiceType.UnitPartyIn, 2 },
                { CharaVoiceType.UnitEvolution, 1 },
                { CharaVoiceType.UnitLastEvolution, 1 },
                { CharaVoiceType.UnitLimitBreak, 1 },
                { CharaVoiceType.UnitLimitBreakEnd, 1 },
                { CharaVoiceType.UnitSelect, 2 },
                { CharaVoiceType.Gacha, 1 },
                { CharaVoiceType.PageTrantision, 2 },
                { CharaVoiceType.LoseRersult, 1 },
                { CharaVoiceType.DownLoadCharaClick, 1 }
            };
        
        /// <summary>
        /// VoiceのAutoNumは各トリガー番号と同じにする
        /// 例：クエストスタートが001→クエストスタートのボイスは001_0xxxで始める
        /// </summary>
        private const int VOICE_DATA_IDX = 1;
        
        /// <summary>
        /// Holds only the first-attempt load. A new PlayVoice disposes it, so an older load that
        /// has not yet delivered does not play.
        /// </summary>
        private static IDisposable _request;

        public static void PlayVoice(CharaVoiceType triggertype, string charaid, int index = VOICE_DATA_IDX)
        {
            if (_request != null)
            {
                _request.Dispose();
            }
            // The first load is tried with true. On error it is retried with false and a newly
            // drawn random id, and an error is logged if both fail.
            _request = CharacterVoiceLoader.LoadVoice(charaid, GetVoiceID(triggertype), index, true)
                .Subscribe(audioClip =>
                {
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayVoice(audioClip);
                },
                errorWomanVoice =>
                {
                    CharacterVoiceLoader.LoadVoice(charaid, GetVoiceID(triggertype), index, false).Subscribe(
                        audioClip =>
                        {
                            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayVoice(audioClip);
                        },
                        errorManVoice =>
                        {
                            Debug.LogError("Voiceを読み込めませんでした");
                        });
                });
        }

        /// <summary>
        /// トリガーボイスが複数種類ある場合は、ランダムで取得してます。
        /// 例：クエストスタートの場合は(クエストスタートの番号)~((クエストスタートの番号)+1)
        /// </summary>
        /// <param name="triggertype">クエストスタートとか</param>
        /// <returns></returns>
        private static int GetVoiceID(CharaVoiceType triggertype)
        {
            // Random.Range with ints excludes the maximum, so a count of 2 gives the type's value
            // or value + 1.
            return (int)triggertype + UnityEngine.Random.Range(0, _triggerTypeVoiceNum[triggertype]);
        }

        /// <summary>
        /// 止めてはいけないボイスが再生中でなければボイスを止める
        /// </summary>
        public static void VoiceStopCheck()
        {
            var playingAudioClips = SingletonMonoBehaviour<SoundPlayer>.Instance.GetPlayingAudioClip("Voice");
            
            if (playingAudioClips == null)
            {
                return;
            }
            
            if (playingAudioClips.Count == 0)
            {
                return;
            }
            
            var stopped = true;
            foreach (var audioClip in playingAudioClips)
            {
                if (audioClip == null)
                {
                    continue;
                }
                
                // Takes the four characters that end three before the end of the name, so a name
                // ending in 1234abc gives 1234. The name needs at least seven characters.
                var idstr = audioClip.name.Substring(audioClip.name.Length - 7, 4);
                int id;
                // Each clip whose id parses overwrites stopped, so the last such clip decides, and
                // clips whose id does not parse change nothing.
                if (Int32.TryParse(idstr, out id))
                {
                    // dotnot stop flag
                    stopped = !_dontStopVoiceType.Contains(IndexToVoiceType(id));
                }
            }
                
            if (stopped)
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.StopVoice(string.Empty);
            }
        }

        private static CharaVoiceType IndexToVoiceType(int index)
        {
            foreach (var pair in _triggerTypeVoiceNum)
            {
                var min = (int)pair.Key;
                // A block runs from value to value + count - 1. For example, MyPageUnitClick with
                // 5 covers its value through value + 4.
                var max = (int)pair.Key + pair.Value - 1;
                if (index >= min && index <= max)
                {
                    return pair.Key;
                }
            }
            // None is not in _dontStopVoiceType, so a clip outside every block allows stopping.
            return CharaVoiceType.None;
        }

        /// <summary>
        /// ガチャ演出用ボイスのロード
        /// </summary>
        public static IObservable<Unit> CharaGachaVoiceLoad(IEnumerable<string> charaResourceIds)
        {
            // Passes the Gacha trigger's integer value, the start of its id block, to the loader.
            return CharacterVoiceLoader.DownloadVoices(charaResourceIds, (int)CharaVoiceType.Gacha);
        }
    }
}
