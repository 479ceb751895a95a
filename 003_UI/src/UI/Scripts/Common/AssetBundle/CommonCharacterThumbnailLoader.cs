/*
 * Loads common character thumbnail sprites through the inherited Load, one bundle per resource id,
 * with a batch form that drops duplicates and waits for every load.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
	public class CommonCharacterThumbnailLoader : BaseLoader
	{
		private const string ASSET_BUNDLE_NAME_FORMAT = "common/character_thumbnail_{0}";
		private const string RESOURCE_NAME_FORMAT = "CommonCharaThumbnail_{0}";
        public static IObservable<Sprite> Load(string resourceId)
        {
			// A null or empty id yields an empty observable, and no lookup is made.
			if (string.IsNullOrEmpty(resourceId))
			{
				return Observable.Empty<Sprite>();
			}

            return Load(string.Format(ASSET_BUNDLE_NAME_FORMAT, resourceId), string.Format(RESOURCE_NAME_FORMAT, resourceId));
        }
        public static IObservable<Unit> Load(IEnumerable<string> resourceIDs)
        {
            return Observable.WhenAll(resourceIDs.Distinct().Select(Load)).AsUnitObservable();
        }
    }
}
