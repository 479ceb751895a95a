/*
 * Volume levels kept in a ScriptableObject asset, each limited to 0–1 in the inspector and
 * defaulting to full.
 */
using UnityEngine;
namespace UI.Scripts.Sound
{

	/// <summary>
	/// サウンドの設定スクリプタブルオブジェクト
	/// </summary>
	public class SoundSetting : ScriptableObject
	{
		[Range(0, 1)]
		public float BgmVolume = 1.0f;				//Bgmの音量

		[Range(0, 1)]
		public float ManVoiceVolume = 1.0f;

		[Range(0, 1)]
		public float WomanVoiceVolume = 1.0f;

		[Range(0, 1)]
		public float SoundEffectVolume = 1.0f;		//SoundEffectの音量

	}
}
