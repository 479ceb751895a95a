/*
 * Loads organization screen character images through the inherited Load, using one bundle per
 * resource ID. A batch overload waits for a whole set of IDs.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// 編成画面のキャラクター表示用ロード
    /// </summary>
    public class OrganizationCharacterLoader : BaseLoader
    {
        private const string ASSET_BUNDLE_NAME_FORMAT = "quest/organization_character_image_{0}";
        private const string RESOURCE_NAME_FORMAT = "OrganizationCharacterImage_{0}";

        public static IObservable<Sprite> Load(string resourceID)
        {
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }
            
            // The bundle name keeps the ID's case, so ID Ab1 gives
            // quest/organization_character_image_Ab1.
            return Load(string.Format(ASSET_BUNDLE_NAME_FORMAT, resourceID),
                string.Format(RESOURCE_NAME_FORMAT, resourceID));
        }

        public static IObservable<Unit> Load(IEnumerable<string> resourceIDs)
        {
            // Distinct makes each ID load once. WhenAll waits for every load, and AsUnitObservable
            // drops the sprites, so the caller only sees that the batch has finished.
            return resourceIDs.Distinct().Select(Load).WhenAll().AsUnitObservable();
        }
    }
}
