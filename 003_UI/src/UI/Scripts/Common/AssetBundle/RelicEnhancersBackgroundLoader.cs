/*
 * Returns an empty observable when the resource ID is zero. Otherwise it asks AssetBundleManager
 * for a sprite.
 */
using System;
using UniRx;
using UnityEngine;
using AssetBundles;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// 遺物強化レベル
    /// </summary>
    public class RelicEnhancersBackgroundLoader
    {
        private const string ASSET_BUNDLE_NAME_FORMAT = "";
        private const string RESOURCE_NAME_FORMAT = "";

        public static IObservable<Sprite> Load(int resourceID)
        {
            // Zero is treated as having no resource.
            if (resourceID == 0)
            {
                return Observable.Empty<Sprite>();
            }

            return AssetBundleManager.OnLoadAsset<Sprite>(string.Empty, string.Format(string.Empty, resourceID));
        }
    }
}
