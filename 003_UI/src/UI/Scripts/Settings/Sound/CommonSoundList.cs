/*
 * Maps a sound type to its bundle kind and number. Types from CONQUER onward are special and are
 * numbered as their value minus two; all others are numbered as their value plus one.
 */
using UnityEngine;
namespace UI.Scripts.Settings.Sound
{
	public class CommonSoundList : ScriptableObject
	{
		private const int COMMONSE_NUM = 3;
		public CommonSeKind GetAssetBundleKind(CommonSoundType type)
		{
			if (type >= CommonSoundType.CONQUER)
			{
				return CommonSeKind.Special;
			}
			return CommonSeKind.Common;
		}
		public int GetAssetBundleName(CommonSoundType type)
		{
			if (type >= CommonSoundType.CONQUER)
			{
				return (int)(type - COMMONSE_NUM + 1);
			}
			return (int)(type + 1);
		}
	}
}
