/*
 * Loads page equipment icon sprites through the inherited Load, using one bundle per resource ID.
 * A batch overload waits for a whole set of IDs.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// ページ装備のアイコン画像取得をする
    /// </summary>
    public class PageInnerEquipmentImageLoader : BaseLoader
    {
        private const string ASSET_BUNDLE_NAME_FORMAT = "battle/pageinner_equipment_image_{0}";
        private const string EQUIPMENT_IMAGE_RESOURCE_FORMAT = "PageInnerEquipImage_{0}";

        public static IObservable<Sprite> Load(string resourceID)
        {
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }

            // Neither name is lowercased, so ID Ab1 gives the bundle
            // battle/pageinner_equipment_image_Ab1.
            return Load(string.Format(ASSET_BUNDLE_NAME_FORMAT, resourceID),
                string.Format(EQUIPMENT_IMAGE_RESOURCE_FORMAT, resourceID));
        }

        public static IObservable<Unit> Load(IEnumerable<string> resourceIDs)
        {
            // Duplicate IDs are dropped before loading. The caller only gets completion, because
            // the sprites are discarded as Unit.
            return resourceIDs.Distinct().Select(Load).WhenAll().AsUnitObservable();
        }
    }
}
