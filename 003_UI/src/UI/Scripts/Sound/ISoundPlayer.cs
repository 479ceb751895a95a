using UnityEngine;
using UI.Scripts.Settings.Sound;

namespace UI.Scripts.Sound {

    /// <summary>
    /// 再生用
    /// </summary>
    public interface ISoundPlayer {

        /// <summary>
        /// BGM用再生
        /// </summary>
        void PlayBgm(AudioClip audioClip);

        /// <summary>
        /// BGM用再生
        /// </summary>
        void PlayBgm(BgmData bgm);

        /// <summary>
        /// BGMスタート（フェードイン）用
        /// </summary>
        void FadeDownBgm();

        /// <summary>
        /// BGMストップ（フェードアウト）用
        /// </summary>
        void FadeUpBgm();

        /// <summary>
        /// ボイス用再生
        /// </summary>
        /// <param name="audioClip"></param>
        /// <param name="label"></param>
        /// <param name="isLoop"></param>
        ///
        void PlayVoice(AudioClip audioClip, string label = "", bool isLoop = false);

        /// <summary>
        /// バトル用の音声再生
        /// </summary>
        void PlayBattleVoice(AudioClip audioClip);

        /// <summary>
        /// バトルのインフォメーション（オートON、バトルスキップ）用の音声再生
        /// </summary>
        void PlayBattleNoticeVoice(AudioClip audioClip);

        /// <summary>
        /// SE用再生
        /// </summary>
        void PlaySoundEffect(AudioClip audioClip);

        /// <summary>
        /// ジングル用再生
        /// </summary>
        void PlayJingle(JingleType audioClip);

        /// <summary>
        /// 共通SE用再生
        /// </summary>
        void PlayCommonSound(CommonSoundType type);
    }
}
