/*
 * Loads user thumbnail sprites from the single common/user_thumbnail bundle through the inherited
 * Load. A batch overload waits for a set of IDs, and a null or empty ID gives an empty observable.
 */
using System.Collections.Generic;
using System.Linq;
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// ユーザーの好き/レアキャラに設定したキャラ画像取得
    /// </summary>
    public class UserThumbnailCommonLoader : BaseLoader
    {
        private const string GENERAL_ASSET_BUNDLE_NAME_FORMAT = "common/user_thumbnail";
        private const string GENERAL_RESOURCE_NAME_FORMAT = "UserThumbnail_{0}";

        public static IObservable<Sprite> Load(string resourceID)
        {
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }

            // All thumbnails share one bundle, so only the asset name changes, for example
            // UserThumbnail_Ab1.
            return Load(GENERAL_ASSET_BUNDLE_NAME_FORMAT,
                string.Format(GENERAL_RESOURCE_NAME_FORMAT, resourceID));
        }

        public static IObservable<Unit> Load(IEnumerable<string> resourceIDs)
        {
            // Duplicate IDs load once. The caller only sees completion, because the sprites are
            // discarded.
            return resourceIDs.Distinct().Select(Load).WhenAll().AsUnitObservable();
        }
    }
}
