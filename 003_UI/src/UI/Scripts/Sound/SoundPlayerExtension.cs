/*
 * Extension methods on SoundManager that play and stop battle voices and jingles by wrapping an
 * AudioClip in SoundData and passing it to SoundManager.System under fixed group names. Each
 * public overload fills in defaults (zero fade-in, the manager's default fade-out and volume) and
 * forwards to a narrower overload. Stopping works per group, so all battle voices of both sides
 * stop together.
 */
using UnityEngine;
using Utage;
using Debug = UnityEngine.Debug;

namespace UI.Scripts.Sound
{
	public static class SoundPlayerExtension
	{
		/// <summary>
		/// バトルVoiceの再生
		/// </summary>
		/// <param name="soundManager"></param>
		/// <param name="clip"></param>
		public static void PlayBattleVoice(this SoundManager soundManager, AudioClip clip, bool isLoop, bool isEnemy, string label)
		{
			// Fade-in is fixed at 0 so a battle voice starts at full level; only the fade-out
			// takes the manager default.
			PlayBattleVoice(soundManager, clip,
				isLoop,
				0f,
				soundManager.DefaultFadeTime, isEnemy, label);
		}

		private static void PlayBattleVoice(this SoundManager soundManager, AudioClip clip, bool isLoop, float fadeInTime,
			float fadeOutTime, bool isEnemy, string label)
		{
			if (clip == null)
			{
				Debug.Log("AudioClipがnull");
				return;
			}

			// Battle voices use NotPlaySame mode, whereas jingles use Replay.
			SoundData data = new SoundData(clip, SoundPlayMode.NotPlaySame, soundManager.DefaultVolume, isLoop);

			PlayBattleVoice(soundManager, data, fadeInTime, fadeOutTime, isEnemy, label);
		}

		private static void PlayBattleVoice(this SoundManager soundManager, SoundData data, float fadeInTime,
			float fadeOutTime, bool isEnemy, string label)
		{
			// Player and enemy voices go to separate groups, which StopBattleVoice then stops one
			// by one by name.
			string groupName = isEnemy ? "BattleVoiceEnemy" : "BattleVoicePlayer";
			//飛ばないと敵ボイスと同時に再生できない
			soundManager.System.GetGroup(groupName).MultiPlay = true;
			soundManager.System.Play(groupName, label, data, fadeInTime, fadeOutTime);
		}

		public static void StopBattleVoice(this SoundManager soundManager)
		{
			// Stopping uses DefaultVoiceFadeTime, not the DefaultFadeTime used as fade-out when
			// playing.
			StopBattleVoice(soundManager, soundManager.DefaultVoiceFadeTime);
		}

		public static void StopBattleVoice(this SoundManager soundManager, float fadeTime)
		{
			soundManager.System.StopGroup("BattleVoicePlayer", fadeTime);
			soundManager.System.StopGroup("BattleVoiceEnemy", fadeTime);
		}


		public static void PlayJingle(this SoundManager soundManager, AudioClip clip, bool isLoop)
		{
			PlayJingle(soundManager, clip, isLoop,
				0f,
				soundManager.DefaultFadeTime);
		}

		public static void PlayJingle(this SoundManager soundManager, AudioClip clip, bool isLoop, float fadeInTime,
			float fadeOutTime)
		{
			if (clip == null)
			{
				Debug.Log("jingleデータがnull");
				return;
			}
			// The clip's name becomes the label under which the jingle is played.
			PlayJingle(soundManager, new SoundData(clip, SoundPlayMode.Replay, soundManager.DefaultVolume, isLoop), fadeInTime, fadeOutTime);
		}

		public static void PlayJingle(this SoundManager soundManager, SoundData data, float fadeInTime,
			float fadeOutTime)
		{
			soundManager.System.Play("Jingle", data.Name, data, fadeInTime, fadeOutTime);
		}

		public static void StopJingle(this SoundManager soundManager)
		{
			// Like battle voices, jingles stop with the voice fade time rather than the play-time
			// default.
			StopJingle(soundManager, soundManager.DefaultVoiceFadeTime);
		}

		public static void StopJingle(this SoundManager soundManager, float fadeTime)
		{
			soundManager.System.StopGroup("Jingle", fadeTime);
		}
	}
}
