/*
 * Base for sprite loaders that consults a shared SpriteCache before asking AssetBundleManager,
 * keyed by the lowercased bundle name and the resource name joined with a slash.
 */
using System;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    public class BaseLoader
    {
        private const string FULL_RESOURCE_NAME_FORMAT = "{0}/{1}";

        protected static IObservable<Sprite> Load(string assetBundleName, string resourceName)
        {
            var fullResourceName = MakeFullResourceName(assetBundleName, resourceName);
            var sprite = SpriteCache.Instance.Get(fullResourceName);
            if (sprite != null)
            {
                return Observable.Return(sprite);
            }
            // On a miss nothing loads until subscription; each subscriber arriving before the
            // cache is filled starts its own load. Success stores the sprite so later calls return
            // it at once, and failure removes the key and logs before passing the error on.
            return Observable.Create<Sprite>(observable =>
            {
                return AssetBundles.AssetBundleManager.OnLoadAsset<Sprite>(assetBundleName.ToLower(), resourceName).Subscribe(sp =>
                {
                    SpriteCache.Instance.Add(fullResourceName, sp);
                    observable.OnNext(sp);
                    observable.OnCompleted();
                }, ex =>
                {
                    SpriteCache.Instance.Remove(fullResourceName);
					Debug.LogError("Load AssetBundleManager Error[" + fullResourceName + "] : " + ex.Message);
					observable.OnError(ex);
					observable.OnCompleted();
				});
			});
		}

        static string MakeFullResourceName(string assetBundleName, string resourceName)
        {
            return string.Format(FULL_RESOURCE_NAME_FORMAT, assetBundleName.ToLower(), resourceName);
        }
    }
}
