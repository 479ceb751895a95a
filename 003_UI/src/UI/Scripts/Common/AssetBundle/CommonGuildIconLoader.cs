/*
 * Loads a common guild icon sprite from one shared bundle, first turning a short numeric id into a
 * padded name.
 */
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
	public static class CommonGuildIconLoader
	{
		private const string ASSET_BUNDLE_NAME = "icon/icon_common";
		private const string COMMON_GUILD_ICON_NAME_FORMAT = "CommonGuildIcon_{0}";
		public static IObservable<Sprite> LoadCommonGuildIconImage(string resourceID)
		{
			if (string.IsNullOrEmpty(resourceID))
			{
				return Observable.Empty<Sprite>();
			}
			else if (resourceID.Length <= 4)
			{
				// Id 12 becomes Othe0012, so the sprite is CommonGuildIcon_Othe0012; a short
				// non-numeric id makes int.Parse throw.
				resourceID = string.Format("Othe{0:D4}", int.Parse(resourceID));
			}

			return AssetBundleManager.OnLoadAsset<Sprite>(ASSET_BUNDLE_NAME, string.Format(COMMON_GUILD_ICON_NAME_FORMAT, resourceID));
		}
	}
}
