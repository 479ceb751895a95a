/*
 * Serializable asset data listing characters for bulk download. Each entry holds the character's
 * resource and voice identifiers, display name and flavour text.
 */
using System;
using UnityEngine;
namespace UI.Scripts.Settings.Download
{
	public class BulkDownloadCharacterSetting : ScriptableObject
	{
		/// <summary>
		/// Entries are edited in the Inspector as an array, which may hold any count, including
		/// none.
		/// </summary>
		[SerializeField]
		[Header("一括ダウンロードキャラクター情報")]
		public CharacterInfoSetting[] CharacterInfoSettings;
	}
	[Serializable]
	public class CharacterInfoSetting
	{
		[SerializeField]
		[Header("キャラクターリソースID")]
		public string CharacterResourceID;
		[SerializeField]
		[Header("キャラクターボイスアセットバンドル名")]
		public string CharacterVoiceAssetBundleName;
		[SerializeField]
		[Header("キャラクターボイスID")]
		public string CharacterVoiceID;
		[SerializeField]
		[Header("キャラクターボイス連番")]
		public string CharacterVoiceSerialNumber;
		[SerializeField]
		[Header("キャラクター名")]
		public string CharacterName;
		[SerializeField]
		[TextArea]
		[Header("フレーバーテキスト")]
		public string FlavorText;
	}
}
