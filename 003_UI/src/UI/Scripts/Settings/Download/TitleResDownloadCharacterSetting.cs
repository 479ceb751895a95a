/*
 * Asset that lists title-resource download characters using CharacterInfoSetting entries.
 */
using UnityEngine;
namespace UI.Scripts.Settings.Download
{
	public class TitleResDownloadCharacterSetting : ScriptableObject
	{
		[SerializeField]
		[Header("タイトルリソースダウンロードキャラクター情報")]
		public CharacterInfoSetting[] CharacterInfoSettings;
	}
}
