/*
 * Loads one auto skill icon sprite, "AutoSkillImage_" plus the id, from the shared
 * "character/auto_skill_icon" bundle; a null or empty id yields an observable that completes with
 * no value.
 */
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    public class AutoSkillIconImageLoader
    {
        const string ASSET_BUNDLE_NAME = "character/auto_skill_icon";
        const string RESOURCE_NAME_FORMAT = "AutoSkillImage_{0}";

        public static IObservable<Sprite> Load(string resourceID)
        {
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }

            return AssetBundles.AssetBundleManager.OnLoadAsset<Sprite>(ASSET_BUNDLE_NAME, string.Format(RESOURCE_NAME_FORMAT, resourceID));
        }
    }
}
