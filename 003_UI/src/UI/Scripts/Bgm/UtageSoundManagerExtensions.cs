/*
 * Extension on Utage's SoundManager that returns the AudioSource its sound system looks up with
 * "Bgm" passed as both arguments.
 */
using UnityEngine;
using Utage;

namespace UI.Scripts.Bgm
{
    /// <summary>
    /// Utage.SoundManagerの拡張メソッド
    /// </summary>
    public static class UtageSoundManagerExtensions
    {
        /// <summary>
        /// BGM用のAudioSourceを取り出す
        /// </summary>
        /// <param name="soundManager"></param>
        public static AudioSource GetBgmAudioSource(this SoundManager soundManager)
        {
            return soundManager.System.GetAudioSource("Bgm", "Bgm");
        }
    }
}
