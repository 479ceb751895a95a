/*
 * Holds the intro start, loop start and loop end of a BGM in seconds, copied from a BgmLoopSetting
 * or set to zero; Normalize clamps them to the clip's length.
 */
using UnityEngine;

namespace UI.Scripts.Bgm
{
    /// <summary>
    /// 楽曲ループ設定
    /// </summary>
    public class LoopSetting
    {
        /// <summary>
        /// イントロ開始地点(秒)
        /// </summary>
        public float IntroBeginAt;
        
        /// <summary>
        /// ループ開始地点(秒)
        /// </summary>
        public float LoopBeginAt;

        /// <summary>
        /// ループ終端(秒)
        /// </summary>
        public float LoopEndAt;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="source"></param>
        public LoopSetting(BgmLoopSetting source)
        {
            IntroBeginAt = source.IntroBeginAt;
            LoopBeginAt = source.LoopBeginAt;
            LoopEndAt = source.LoopEndAt;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LoopSetting()
        {
            IntroBeginAt = 0f;
            LoopBeginAt = 0f;
            LoopEndAt = 0f;
        }

        /// <summary>
        /// 値を正規化します
        /// </summary>
        public void Normalize(AudioClip audioClip)
        {
            // Without a clip, 1000 seconds is used as the upper bound.
            var length = audioClip != null ? audioClip.length : 1000f;
            
            IntroBeginAt = Mathf.Clamp(IntroBeginAt, 0, length);
            LoopEndAt = Mathf.Clamp(LoopEndAt, IntroBeginAt, length);
            // Order matters: intro is clamped first, then loop end cannot fall below intro, then
            // loop start is capped by the clamped end. Example: a 60 s clip with intro -1, start
            // 70 and end 1000 gives intro 0, end 60 and start 60.
            LoopBeginAt = Mathf.Clamp(LoopBeginAt, 0, LoopEndAt);
        }
        
        /// <summary>
        /// イントロ有りかどうか
        /// </summary>
        public bool  IsIntoroLoop()
        {
            // Exact float comparison; a zeroed, normalized setting has start equal to end, so it
            // returns false.
            if (LoopBeginAt == LoopEndAt)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
