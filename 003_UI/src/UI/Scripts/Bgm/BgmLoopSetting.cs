using UnityEngine;
using Vexe.Runtime.Types;

namespace UI.Scripts.Bgm
{
    /// <summary>
    /// 楽曲ループ設定
    /// </summary>
    public class BgmLoopSetting : BaseScriptableObject
    {
        /// <summary>
        /// イントロ開始地点
        /// </summary>
        [SerializeField, HeaderVFW("イントロ開始位置(秒)")]
        private float _introBeginAt;

        /// <summary>
        /// ループ開始地点
        /// </summary>
        [SerializeField, HeaderVFW("ループ開始位置(秒)")]
        private float _loopBeginAt;

        /// <summary>
        /// オーディオ原音
        /// </summary>
        [SerializeField, Whitespace(Top = 10f)]
        private AudioClip _audioClip;

        /// <summary>
        /// ループ終端
        /// </summary>
        [SerializeField, HeaderVFW("ループ終端位置(秒)")]
        private float _loopEndAt = 1000f;
        
        /// <summary>
        /// イントロ開始地点
        /// </summary>
        public float IntroBeginAt => _introBeginAt;

        /// <summary>
        /// ループ開始地点
        /// </summary>
        public float LoopBeginAt => _loopBeginAt;

        /// <summary>
        /// ループ終端
        /// </summary>
        public float LoopEndAt => _loopEndAt;

        /// <summary>
        /// オーディオ原音
        /// </summary>
        public AudioClip AudioClip => _audioClip;

        /// <summary>
        /// オーディオの長さを秒表示
        /// </summary>
        [Show]
        private float AudioTimeLength => _audioClip != null ? _audioClip.length : float.NaN;

    }
}
