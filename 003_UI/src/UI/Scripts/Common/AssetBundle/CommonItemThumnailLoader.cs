/*
 * Loads item thumbnail sprites when each item has its own asset bundle, deriving both the bundle
 * name and the asset name from one resource ID. A batch overload removes duplicate IDs and joins
 * the single loads. A key helper maps dungeon key kinds to IDs held on master classes.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Item;
using UniRx;
using UnityEngine;
using Program.Scripts.Domains.Item.QuestOpenItem;
using Program.Scripts.Domains.Item.QuestOpenItem.Master;

namespace UI.Scripts.Common.AssetBundle
{
    public class CommonItemThumnailLoader : BaseLoader
    {
        /// <summary>
        /// One ID fills both formats: abc gives the bundle common/item_thumbnail_abc and the asset
        /// CommonItemThumbnail_abc.
        /// </summary>
        private const string ASSET_BUNDLE_NAME_FORMAT = "common/item_thumbnail_{0}";
        private const string RESOURCE_NAME_FORMAT = "CommonItemThumbnail_{0}";

        public static IObservable<Sprite> Load(string resourceID)
        {
            if(string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }
            return Load(string.Format(ASSET_BUNDLE_NAME_FORMAT, resourceID), string.Format(RESOURCE_NAME_FORMAT, resourceID));
        }

        public static IObservable<Unit> Load(IEnumerable<string> resourceIDs)
        {
            // Distinct drops repeated IDs, so each bundle is requested once per call. Null or
            // empty entries become empty streams through the single-ID overload.
            return Observable.WhenAll(resourceIDs.Distinct().Select(Load)).AsUnitObservable();
        }

        public static IObservable<Sprite> LoadDungenKey(KeyType keyType)
        {
            switch (keyType)
            {
                case KeyType.Normal:
                    return Load(DungeonKeyMaster.RESOURCE_ID);
                case KeyType.Extra:
                    return Load(EDungeonKeyMaster.RESOURCE_ID);
                default:
                    // A KeyType with no mapped ID logs an error and yields an empty stream instead
                    // of throwing.
                    Debug.LogError($"keyType: {keyType} のリソースIDは設定されていません");
                    return Observable.Empty<Sprite>();
            }
        }
    }
}
