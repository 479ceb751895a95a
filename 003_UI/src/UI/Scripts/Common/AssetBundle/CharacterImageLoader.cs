/*
 * Loads a character standing-picture sprite through the inherited Load, and accepts either a full
 * resource id or a short numeric character id.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
namespace UI.Scripts.Common.AssetBundle
{
	public class CharacterImageLoader : BaseLoader
	{
		private const string CHARACTER_IMAGE_ASSET_BUNDLE_NAME_FORMAT = "common/chara/standing_picture_{0}";
		private const string CHARACTER_IMAGE_RESOURCE_NAME_FORMAT = "CharacterStandingPictureImage_{0}";

		private const string CHARACTER_IMAGE_ASSET_BUNDLE_NAME_FORMAT_STRING_TYPE = "common/chara/standing_picture_ch{0}";
		private const string CHARACTER_IMAGE_RESOURCE_NAME_FORMAT_STRING_TYPE = "CharacterStandingPictureImage_Ch{0}";

        public static IObservable<Sprite> Load(string resourceID)
        {
			if (string.IsNullOrEmpty(resourceID))
			{
				return Observable.Empty<Sprite>();
			}
			else if (resourceID.Length <= 4 )
			{
				// レガシー対応：キャラクターIDでくる可能性があるため
				resourceID = string.Format("Ch{0:D4}", int.Parse(resourceID));
			}

			return Load(string.Format(CHARACTER_IMAGE_ASSET_BUNDLE_NAME_FORMAT, resourceID), string.Format(CHARACTER_IMAGE_RESOURCE_NAME_FORMAT, resourceID));
		}
        public static IObservable<Unit> Load(IEnumerable<string> resourceIDs)
        {
            // Duplicates are dropped before loading, and the result emits one Unit once every
            // distinct id has been loaded.
            return Observable.WhenAll(resourceIDs.Distinct().Select(Load)).AsUnitObservable();
        }
    }
}
